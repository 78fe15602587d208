namespace Rallato.Chart
{
	/// <summary>
	/// The help LaunchHelp opens.
	/// </summary>
	public enum EChartHelpType
	{
		Contents,
		UsingHelp,
		DentalTerms,
		PelneroProfessor,
		About
	}
}
