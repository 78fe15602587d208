namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The modules of the program, told to shared dialogs and the old program's functions so
	/// they know who asks. The planner and the chart name their own module in several ways.
	/// </summary>
	public enum EPelneroModule
	{
		Office = 1,
		Chart = 2,
		ChartPresenter = Chart,
		TxPlanner = 3,
		TreatmentPlanner = TxPlanner,
		Treatment_Planner = TxPlanner,
		TreatmentPres = 4
	}
}
