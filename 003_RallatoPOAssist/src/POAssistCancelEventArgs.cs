using System.ComponentModel;

namespace Rallato.POAssist
{
	/// <summary>
	/// Arguments of an InfoChanging event; a handler sets Cancel to refuse the change.
	/// </summary>
	public class POAssistCancelEventArgs : CancelEventArgs
	{
		public POAssistCancelEventArgs()
		{
		}
	}
}
