// Stands in for the Infragistics UltraButton: a push button (usable as AcceptButton/CancelButton).
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A WinForms button with an Appearance (image and text alignment).
	/// </summary>
	public class UltraButton : Button
	{
		private Appearance m_Appearance;

		public Appearance Appearance
		{
			get { return m_Appearance; }
			set
			{
				m_Appearance = value;
				if (value != null)
				{
					Image = Appearance.ResolveImage(value.Image, null);
					if (value.TextHAlign != HAlign.Default)
						TextAlign = value.ContentAlignment;
				}
			}
		}
	}
}
