using System;
using System.IO;
using System.Windows.Forms;

namespace Rallato.Customizer
{
	/// <summary>
	/// Keeps the layouts of a window (its dock panes' and toolbars' arrangement, as its
	/// ICustomizable gives it) for a user under names, through Customization. The reserved names
	/// are the window's built-in layouts, which the window arranges itself (ILayoutMananger).
	/// What the user has when the window closes is saved, for the next start and ApplyStarupLayout.
	/// </summary>
	public class LayoutManager
	{
		#region Fields
		private Form m_form;
		private int m_userId;
		private string m_name;
		private string[] m_reservedNames;
		/// <summary>The window's own settings before any saved one was applied.</summary>
		private object m_factorySetting = null;
		#endregion

		/// <summary>
		/// The form must be ICustomizable and ILayoutMananger; name names its set of layouts.
		/// </summary>
		public LayoutManager(Form form, int userId, string name, string[] reservedNames)
		{
			m_form = form;
			m_userId = userId;
			m_name = name;
			m_reservedNames = reservedNames == null ? new string[0] : reservedNames;
			m_form.Closed += new EventHandler(Form_Closed);
		}

		#region Public methods
		/// <summary>
		/// Puts back the window's own settings, then arranges the built-in layout of that name.
		/// </summary>
		public void ApplyDefaultLayout(string layoutName)
		{
			KeepFactorySetting();
			Customizable.ApplyResourceSetting(new CustomizationInfo(ECustomizationType.Factory), m_factorySetting);
			((ILayoutMananger)m_form).ApplyReservedLayout(layoutName);
		}

		/// <summary>
		/// Applies what the user had when the window was last saved, and lists the user's layouts.
		/// </summary>
		public void ApplyStarupLayout()
		{
			KeepFactorySetting();
			Customization.Apply(m_userId, Customizable);
			ShowCustomLayouts();
		}

		/// <summary>
		/// Applies the user's layout of that name; when it is gone, the list is refreshed and,
		/// if reportMissing, the user is told.
		/// </summary>
		public void ApplyLayout(int userId, string layoutName, ECustomizationType type, bool reportMissing)
		{
			if (Customization.ApplyLayout(userId, Customizable, m_name, layoutName, type))
				return;
			if (reportMissing)
				MessageBox.Show(m_form, "The layout \"" + layoutName + "\" no longer exists.", m_form.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			ShowCustomLayouts();
		}

		/// <summary>
		/// Asks for a name and keeps the window's current arrangement under it.
		/// </summary>
		public void SaveAsNewLayout()
		{
			string layoutName;
			using (LayoutNameForm form = new LayoutNameForm())
			{
				if (form.ShowDialog(m_form) != DialogResult.OK)
					return;
				layoutName = form.LayoutName;
			}
			if (layoutName.Length == 0 || layoutName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || IsReserved(layoutName))
			{
				MessageBox.Show(m_form, "\"" + layoutName + "\" cannot be used as a layout name.", m_form.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (Array.IndexOf(Customization.GetLayoutNames(m_userId, m_name), layoutName) >= 0
				&& MessageBox.Show(m_form, "Replace the layout \"" + layoutName + "\"?", m_form.Text,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			Customization.SaveLayout(m_userId, Customizable, m_name, layoutName);
			ShowCustomLayouts();
		}

		/// <summary>
		/// Lets the user delete saved layouts.
		/// </summary>
		public void ManageCustomLayouts()
		{
			using (ManageLayoutsForm form = new ManageLayoutsForm(m_userId, m_name))
			{
				form.ShowDialog(m_form);
			}
			ShowCustomLayouts();
		}
		#endregion

		#region Private methods
		private ICustomizable Customizable
		{
			get { return (ICustomizable)m_form; }
		}

		private void KeepFactorySetting()
		{
			if (m_factorySetting == null)
				m_factorySetting = Customizable.GetSaveSetting(new CustomizationInfo(ECustomizationType.Factory));
		}

		private bool IsReserved(string layoutName)
		{
			foreach (string reserved in m_reservedNames)
			{
				if (string.Equals(reserved, layoutName, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		private void ShowCustomLayouts()
		{
			((ILayoutMananger)m_form).ShowCustomLayouts(Customization.GetLayoutNames(m_userId, m_name));
		}
		#endregion

		#region Event handlers
		private void Form_Closed(object sender, EventArgs e)
		{
			Customization.Save(m_userId, Customizable);
		}
		#endregion
	}
}
