namespace Rallato.PORep
{
	/// <summary>
	/// Chart status of a procedure, stored as a short in Procedure_dat.ChartStatus: 100 and 101
	/// existing work, 102 completed (posted), 105 to 107 treatment plan states, as the procedure
	/// filters of the guesstimate records read them.
	/// </summary>
	public enum EChartStatus : short
	{
		Unknown = 0,
		None = Unknown,
		Existing = 100,
		ExistingOther = 101,
		Completed = 102,
		PSeal = Completed,
		TreatmentPlanned = 105,
		TreatmentPlan = TreatmentPlanned,
		TreatmentPlanPresented = 106,
		TreatmentPlanClosed = 107
	}

	/// <summary>
	/// Whether a procedure code removes the tooth from the chart.
	/// </summary>
	public enum ERemoveTooth : short
	{
		NotRemoved = 0,
		Remove = 1
	}

	/// <summary>
	/// Upper or lower arch of the mouth.
	/// </summary>
	public enum EArch : short
	{
		UpperArch = 0,
		LowerArch = 1
	}

	/// <summary>
	/// Surface an additional code of a tooth procedure adds.
	/// </summary>
	public enum EAdditionalCodesFlag : short
	{
		None = 0,
		DistalSurface = 1,
		MesialSurface = 2
	}

	/// <summary>
	/// Whether a space procedure paints the mesial surface.
	/// </summary>
	public enum EProcedurePaintSurfaceMesial : short
	{
		None = 0,
		Surface = 1
	}
}
