using System;

using Rallato.Persist;

using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.POAssist.Progress.TxCases
{

	/// <summary>
	/// Represents one TreatmentCaseStatus record.  These records make up a history of status
	/// changes for a particular TreatmentCase.
	/// </summary>
	public class TxCaseStatusHistory : IDisposable, IMetaDataCollection
	{
        /// <summary>
        /// Every property reads or writes through this record, so none may be used after Dispose
        /// sets it to null.
        /// </summary>
        private TxCaseStatusRecord m_record;

        /// <summary>
        /// Internal so that records are made only by CreateNewStatusHistoryRecord or other code in
        /// this assembly.
        /// </summary>
        internal TxCaseStatusHistory(TxCaseStatusRecord record)
		{
            m_record = record;
		}

        public void Dispose()
        {
            m_record = null;
        }

		/// <summary>
		/// Create a new TxCaseStatusHistory record and save it to the database.
		/// </summary>
		/// <param name="caseId">The id associated with this TxCaseStatusHistory object.</param>
		/// <param name="modifiedDate">The delivery date of this record.</param>
		/// <param name="estatus">The status represented by this record.</param>
		/// <param name="comment">Comments about this status.</param>
		/// <returns>The newly created TxCaseStatusHistory object or null if it could not be saved.</returns>
        internal static TxCaseStatusHistory CreateNewStatusHistoryRecord(int caseId, DateTime modifiedDate, 
                                                                         ECaseStatus estatus, string comment)
        {
            TxCaseStatusRecord newRecord = new TxCaseStatusRecord();
            newRecord.CaseId = caseId;
            newRecord.ModifiedDate = modifiedDate;
            newRecord.Comment = comment;
            newRecord.Status = estatus;
            if (newRecord.Save())
            {
                return new TxCaseStatusHistory(newRecord);
            }
            return null;
        }

        #region Public Methods
        public int Key
        {
            get { return m_record.CaseStatusId; }
        }

        public DateTime ModifiedDate
        {
            get { return m_record.ModifiedDate; }
            // Changes only the in-memory record; this class has no method that saves the change.
            set { m_record.ModifiedDate = value; }
        }

        public ECaseStatus Status
        {
            get { return m_record.Status; }
        }

        public string Comment
        {
            get { return m_record.Comment; }
            set { m_record.Comment = value; }
        }

        public int CaseId
        {
            get { return m_record.CaseId; }
        }

        /// <summary>
        /// Uses the status value cast to short as an index into the lookup, so each status value
        /// must have a matching entry.
        /// </summary>
        public string StatusString
        {
            get { return TxCaseStatusRecord.CaseStatusStrLookup[(short)this.Status]; }
        }

        public object QueryMetaData(EMetaDataType type)
        {
            return m_record.QueryMetaData(type);
        }
        #endregion
	}
}
