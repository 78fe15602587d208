namespace Rallato.Common.Claims
{
	/// <summary>
	/// What kind of entity an electronic attachment belongs to; stored as its number.
	/// </summary>
	public enum ElectronicAttachmentSource
	{
	}

	/// <summary>
	/// What an electronic attachment holds; stored as its number.
	/// </summary>
	public enum EElectronicAttachmentType
	{
	}
}
