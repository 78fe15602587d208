using System;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Asks before a module's window closes.
	/// </summary>
	public class VerifyClose
	{
		/// <summary>
		/// Yes or No to closing the module.
		/// </summary>
		public static DialogResult Show(Enum module)
		{
			return MessageBox.Show("Close " + module.ToString().Replace('_', ' ') + "?", "Close",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}
