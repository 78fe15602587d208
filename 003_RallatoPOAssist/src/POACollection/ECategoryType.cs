namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Category of Procedure/Diag
	/// </summary>
	public enum ECategoryType
	{	
		/// <summary>
		/// Represents a procedure category
		/// </summary>
		Procedure = 0,
		/// <summary>
		/// Represents a Diagonstic category
		/// </summary>
		Diagnostic = 1
	}
}
