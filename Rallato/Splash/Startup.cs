using System;
using System.Windows.Forms;
using Rallato.Shared.Legacy;

namespace Rallato.Splash
{
	/// <summary>
	/// Starts a module's main window: signs in and checks the module's right first.
	/// </summary>
	public class Startup
	{
		#region Public methods
		/// <summary>
		/// Creates the form of type formType when the signed-in user holds permission; otherwise
		/// says why and returns null, so the program ends.
		/// </summary>
		public static Form LaunchForm(EPelneroModule module, Password.EPermission permission, Type formType, string[] args)
		{
			int userId = Password.GetLoggedUserId();
			if (userId == 0)
			{
				MessageBox.Show("Nobody is signed in, so " + module.ToString() + " cannot start.", module.ToString(),
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return null;
			}
			if (!Password.CheckRights(permission))
			{
				MessageBox.Show("User " + userId.ToString() + " has not been granted the right " + permission.ToString()
					+ ", so " + module.ToString() + " cannot start.", module.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return null;
			}
			return (Form)Activator.CreateInstance(formType);
		}
		#endregion
	}
}
