using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Customizer
{
	/// <summary>
	/// Named settings of a window (toolbars, position and size, state, plain values), kept as one
	/// serializable object by Customization.Save.
	/// </summary>
	[Serializable]
	public class CustomizerCollection
	{
		#region Fields
		private Hashtable m_Items = new Hashtable();
		#endregion

		#region Plain values
		/// <summary>Keeps a serializable value under the key.</summary>
		public void AddItem(string key, object item)
		{
			m_Items[key] = item;
		}

		/// <summary>The value kept under the key, null when there is none.</summary>
		public object GetItem(string key)
		{
			return m_Items[key];
		}
		#endregion

		#region Toolbars
		/// <summary>Keeps which toolbars are shown and which state buttons are checked.</summary>
		public void AddUltraToolbarManager(string key, UltraToolbarsManager manager)
		{
			Hashtable toolbarsVisible = new Hashtable();
			Hashtable buttonsChecked = new Hashtable();
			foreach (UltraToolbar toolbar in manager.Toolbars)
				toolbarsVisible[toolbar.Key] = toolbar.Visible;
			foreach (ToolBase tool in manager.Tools)
			{
				StateButtonTool button = tool as StateButtonTool;
				if (button != null)
					buttonsChecked[button.Key] = button.Checked;
			}
			m_Items[key] = new Hashtable[] { toolbarsVisible, buttonsChecked };
		}

		/// <summary>
		/// Shows or hides the toolbars and checks the state buttons as they were kept; toolbars
		/// and tools the manager no longer has are passed over.
		/// </summary>
		public void ApplyUltraToolbarManager(string key, UltraToolbarsManager manager)
		{
			Hashtable[] state = m_Items[key] as Hashtable[];
			if (state == null)
				return;
			foreach (UltraToolbar toolbar in manager.Toolbars)
			{
				if (state[0].ContainsKey(toolbar.Key))
					toolbar.Visible = (bool)state[0][toolbar.Key];
			}
			foreach (DictionaryEntry entry in state[1])
			{
				StateButtonTool button = manager.Tools.Exists((string)entry.Key) ? manager.Tools[(string)entry.Key] as StateButtonTool : null;
				if (button != null)
					button.Checked = (bool)entry.Value;
			}
		}
		#endregion

		#region Form
		/// <summary>Keeps the form's position and size (its normal bounds when maximized or minimized).</summary>
		public void AddFormPosAndSize(string key, Form form)
		{
			m_Items[key] = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
		}

		/// <summary>Puts the form where it was kept, at the kept size.</summary>
		public void ApplyFormPosAndSize(string key, Form form)
		{
			if (!(m_Items[key] is Rectangle))
				return;
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = (Rectangle)m_Items[key];
		}

		/// <summary>Keeps whether the form is maximized; a minimized form is kept as normal.</summary>
		public void AddFormState(string key, Form form)
		{
			m_Items[key] = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
		}

		/// <summary>Gives the form the kept window state.</summary>
		public void ApplyFormState(string key, Form form)
		{
			if (m_Items[key] is FormWindowState)
				form.WindowState = (FormWindowState)m_Items[key];
		}
		#endregion
	}
}
