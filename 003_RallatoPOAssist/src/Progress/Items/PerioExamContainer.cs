using System;

using Rallato.PORep.Progress;
using Rallato.POAssist;
using Rallato.POAssist.POACollection;

using Rallato.Persist;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// Wraps a perio exam record as a read-only progress item.
	/// </summary>
	public class PerioExamContainer : IProgressItemContainer
	{
		// Holds the corresponding database record
		private PerioRecord m_perioExam = null;

		public PerioExamContainer(PerioRecord record)
		{
			m_perioExam = record;
		}

		#region IPatientRelatedDBAware Members

		/// <summary>
		/// Perio exams are read-only here; every write path returns GenericOperationFailure.
		/// </summary>
		public DBOpResult DbAdd(Patient patient)
		{
			// not supported
			return new DBOpResult(EDBResult.GenericOperationFailure);
		}

		public DBOpResult DbUpdate(Patient patient)
		{
			// not supported
			return new DBOpResult(EDBResult.GenericOperationFailure);
		}

		public DBOpResult DbDelete(Patient patient)
		{
			// not supported
			return new DBOpResult(EDBResult.GenericOperationFailure);
		}

		public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
		{
			// not supported
			return new DBOpResult(EDBResult.GenericOperationFailure);
		}

		public DBOpResult Reload(Patient patient)
		{
			// not supported
			return new DBOpResult(EDBResult.GenericOperationFailure);
		}
		#endregion

		#region IPODisplayable Members

		public long UniqueIdentifier
		{
			get
			{
				long lIdentifier = 0;

				//******************************* CONCATENATE KEYS FOR UNIQUE IDENTIFIER ********************

				lIdentifier = 1;

				// Puts tag 1 at bit 48 and up, then adds the exam date as year*10000 + month*100 +
				// day. Two exams on the same date therefore share an identifier.
				lIdentifier <<= 48;

				lIdentifier += m_perioExam.Date.Day + m_perioExam.Date.Month * 100 + m_perioExam.Date.Year*10000;

				return lIdentifier;
			}
		}

		public DateTime Date
		{
			get
			{
				return m_perioExam.Date;
			}
		}

		public string ProviderId
		{
			get
			{
				return m_perioExam.ProviderId;
			}
		}

		public string Note
		{
			// Not a real clincal note, periodontium has no note
			get
			{
				// Always returns the empty string, never null.
				return "";
			}
		}
		#endregion
	}
}
