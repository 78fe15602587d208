// Stand-in for the sign-in service: the signed-in user is the one Rallato.ini names under
// Login/UserId; there is no password dialog. Rights stay in the database (Password.CheckRights).
using System;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Names the signed-in user.
	/// </summary>
	public class SignInService
	{
		/// <summary>
		/// The id of the user Rallato.ini names, 0 when it names none.
		/// </summary>
		public static int SignedInUserId()
		{
			return RegFuncs.GetAppSettingsInt("Login", "UserId", 0);
		}
	}
}
