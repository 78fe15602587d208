using System;
using System.Runtime.InteropServices;

namespace Rallato.Shared.StartupInfo
{
	/// <summary>
	/// What the modules share to pass a patient to each other.
	/// </summary>
	public class StartupInfo
	{
		#region Private data
		private static uint s_selectPatMsgId;
		#endregion

		[DllImport("user32", CharSet = CharSet.Unicode)]
		private static extern uint RegisterWindowMessage(string message);

		#region Public properties
		/// <summary>
		/// The window message by which a module asks the others to select a patient (the id in
		/// LParam). Where the system registers no messages, a fixed id of the registered range.
		/// </summary>
		public static uint SelectPatRegisteredMsgId
		{
			get
			{
				if (s_selectPatMsgId == 0)
				{
					try
					{
						s_selectPatMsgId = RegisterWindowMessage("Rallato.SelectPatient");
					}
					catch (Exception)
					{
					}
					if (s_selectPatMsgId == 0)
						s_selectPatMsgId = 0xC3A1;
				}
				return s_selectPatMsgId;
			}
		}
		#endregion
	}
}
