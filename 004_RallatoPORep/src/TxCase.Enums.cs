namespace Rallato.PORep
{
	/// <summary>
	/// Status of a treatment-plan case, stored as a short; TxCaseStatusRecord.CaseStatusStrLookup
	/// holds the text of each value.
	/// </summary>
	public enum ECaseStatus : short
	{
		Undefined = 0,
		/// <summary>
		/// Entry 7 of TxCaseStatusRecord.CaseStatusStrLookup.
		/// </summary>
		Proposed = 7
	}

	/// <summary>
	/// Priority of a treatment-plan case, stored as a short.
	/// </summary>
	public enum ECasePriority : short
	{
		None = 0
	}
}
