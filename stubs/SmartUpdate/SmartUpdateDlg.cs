// Stand-in for the update service: it checks nowhere and always finds no update, so the
// program goes on starting.
using System;

namespace Rallato.SmartUpdate
{
	/// <summary>
	/// The update check made before a program starts.
	/// </summary>
	public class SmartUpdateDlg
	{
		/// <summary>
		/// 1 when an update is being installed and the program must end; the stand-in finds none
		/// and answers 0.
		/// </summary>
		public static int CheckForUpdates(int flags)
		{
			return 0;
		}
	}
}
