using System;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// Handlers receive the requested dentition change for every tooth at once.
	/// </summary>
	public delegate void DentitionForAllTeeth( EDentitionChangeRequest eRequest );

	/// <summary>
	/// Request regarding modification of the dentition.
	/// </summary>
	public enum EDentitionChangeRequest
	{
		Undefined		= 0,
		SetToPrimary	= 1,
		SetToPermanent	= 2,
		Toggle			= 3,
		/// <summary>The chart's names for Toggle, SetToPrimary and SetToPermanent</summary>
		Swap			= Toggle,
		RestorePrimary	= SetToPrimary,
		RestorePermanent	= SetToPermanent
	}
}
