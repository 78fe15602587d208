namespace Rallato.Chart
{
	/// <summary>
	/// The charting status button last chosen in auto charting, checked again by ResetAutoStateButtons.
	/// </summary>
	public enum EAutoStateButtons
	{
		TreatementPlan,
		Completed,
		Existing,
		ExistingOther
	}
}
