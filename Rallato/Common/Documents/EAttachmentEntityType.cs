namespace Rallato.Common.Documents
{
	/// <summary>
	/// What a document attachment is attached to; stored as its number in DCAttach_dat.EAttachType.
	/// </summary>
	public enum EAttachmentEntityType
	{
		eatEmployer = 3
	}
}
