// Stands in for the Infragistics UltraLabel: a text label.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A WinForms label.
	/// </summary>
	public class UltraLabel : Label
	{
	}
}
