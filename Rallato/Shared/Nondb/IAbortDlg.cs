namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// A progress dialog of a long load that the user may abort.
	/// </summary>
	public interface IAbortDlg
	{
		void ResetAbortDlg(int range, string caption);
		bool UserAborted();
		void UpdateStatus(string status);
	}
}
