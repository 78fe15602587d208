namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The program whose About box HelpAboutForm shows.
	/// </summary>
	public enum EHelpAboutModule
	{
		Chart
	}
}
