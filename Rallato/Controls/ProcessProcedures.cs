namespace Rallato.Controls
{
	/// <summary>
	/// Raised when the user picks procedure codes to chart.
	/// </summary>
	public delegate void ProcessProcedures(object sender, string[] adaCodes);
}
