namespace Rallato.PORep.Documents
{
	/// <summary>
	/// An attachment record joined with the entity it is attached to, which hands on its own
	/// DCAttach_dat columns as a record that can be written.
	/// </summary>
	public interface IGetAttachmentSubRecord
	{
		DocAttachmentRecord GetAttachmentSubRecord();
	}
}
