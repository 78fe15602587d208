// Stand-in for the old program behind Rallato.Shared.Legacy: its modules (alerts, labels, recall,
// referrals, e-mail, clinical record, DDE) are not part of this project, so each request is only
// told, for the patient it names, and changes nothing.
using System;
using System.Windows.Forms;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Takes the requests meant for the old program's modules.
	/// </summary>
	public class LegacyHost
	{
		/// <summary>
		/// A request the user made: says what was asked for which patient.
		/// </summary>
		public static void Ask(IntPtr owner, string what, int patientId)
		{
			MessageBox.Show(Control.FromHandle(owner), "The old program would open " + what + " for patient "
				+ patientId.ToString() + "; it is not part of this program.", "Rallato");
		}

		/// <summary>
		/// A request made in passing (on selecting a patient): written to the console only.
		/// </summary>
		public static void Note(string what, int patientId)
		{
			Console.WriteLine("Old program not present: " + what + " for patient " + patientId.ToString());
		}
	}
}
