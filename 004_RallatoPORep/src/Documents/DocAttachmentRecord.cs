using System;
using Rallato.Persist;

namespace Rallato.PORep.Documents
{
	/// <summary>
	/// One row of DCAttach_dat: a document attached to an employer, insurer or referral. The
	/// joined attachment records hand their columns on through this record for writing.
	/// </summary>
	[TableMapping(TableNames.DCATTACHMENT)]
	public class DocAttachmentRecord : Persistent
	{
		#region Private data
		private int m_autoIncKey;
		private int m_documentId;
		private Rallato.Common.Documents.EAttachmentEntityType m_attachedToType;
		private int m_attachToId;
		private DateTime m_modifiedDate;
		private int m_signatureId;
		#endregion

		#region Public properties
		[ColumnMapping("AttachId"), AutoNumber]
		public int AutoIncKey
		{
			get { return m_autoIncKey; }
			set { m_autoIncKey = value; }
		}

		[ColumnMapping("DocId")]
		public int DocumentId
		{
			get { return m_documentId; }
			set { m_documentId = value; }
		}

		[ColumnMapping("EAttachType")]
		public Rallato.Common.Documents.EAttachmentEntityType AttachedToType
		{
			get { return m_attachedToType; }
			set { m_attachedToType = value; }
		}

		[ColumnMapping("EAttachId")]
		public int AttachToId
		{
			get { return m_attachToId; }
			set { m_attachToId = value; }
		}

		[ColumnMapping("ModifiedDate")]
		public DateTime ModifiedDate
		{
			get { return m_modifiedDate; }
			set { m_modifiedDate = value; }
		}

		[ColumnMapping("SignatureId")]
		public int SignatureId
		{
			get { return m_signatureId; }
			set { m_signatureId = value; }
		}
		#endregion
	}
}
