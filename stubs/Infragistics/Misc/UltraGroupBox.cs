// Stands in for the Infragistics UltraGroupBox: a titled frame around controls.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A WinForms group box.
	/// </summary>
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		private bool m_SupportThemes = true;
		private GroupBoxBorderStyle m_BorderStyle = GroupBoxBorderStyle.Default;

		public bool SupportThemes { get { return m_SupportThemes; } set { m_SupportThemes = value; } }
		public GroupBoxBorderStyle BorderStyle { get { return m_BorderStyle; } set { m_BorderStyle = value; } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>The border of a group box.</summary>
	public enum GroupBoxBorderStyle
	{
		Default,
		Rectangular
	}
}
