// Stands in for the Infragistics UltraTextEditor: a text box.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A WinForms text box.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
