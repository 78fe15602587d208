// Stands in for the Infragistics UltraCheckEditor: a check box.
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A WinForms check box with an Appearance (text alignment).
	/// </summary>
	public class UltraCheckEditor : CheckBox
	{
		private Appearance m_Appearance;

		/// <summary>Whether an ampersand in the text marks a mnemonic.</summary>
		public bool UseMnemonics { get { return UseMnemonic; } set { UseMnemonic = value; } }

		public new Appearance Appearance
		{
			get { return m_Appearance; }
			set
			{
				m_Appearance = value;
				if (value != null && value.TextHAlign != HAlign.Default)
					TextAlign = value.ContentAlignment;
			}
		}
	}
}
