using System.Windows.Forms;
using Rallato.Shared.Legacy;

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
		public static DialogResult Show(EPelneroModule module)
		{
			return MessageBox.Show("Close " + module.ToString().Replace('_', ' ') + "?", "Close",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}
