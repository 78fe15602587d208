using System;

using Rallato.POAssist;
using Rallato.POAssist.POACollection;


using Rallato.PORep.Progress;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// Wraps a clinical note record as a progress item.
	/// </summary>
	public class ClinicalNoteContainer : IProgressItemContainer
	{
		/// <summary>
		/// Upper bound on note text, checked on add and update. Longer text fails validation.
		/// </summary>
		public const int MAX_NOTE_LENGTH = 3999;

		private ClinicalNoteRecord m_clinical = null;
		private bool m_forcedUpdate = false;

		public ClinicalNoteContainer(ClinicalNoteRecord record)
		{
			m_clinical = record;
		}
		#region Properties

		#region IProgressItemContainer Members
		internal ClinicalNoteRecord ClinicalNoteRecord
		{
			get
			{
				return m_clinical;
			}
		}

		public bool	IsDirty
		{  
			get
			{  
				return m_clinical.Dirty;  
			}
			set
			{
				m_clinical.Dirty = value;
			}
		}

		public int	Key		
		{  
			get
			{  
				return m_clinical.Key;  
			}
			set
			{
				// The key may be set only while it is still 0 (unsaved). Any later change throws.
				if (m_clinical.Key == 0) 
				{
					m_clinical.Key = value;
				}
				else
					throw new NotSupportedException("You can't change the key of an existing clinical note record");


			}
		}

		public int	PatientId		
		{  
			get
			{  
				return m_clinical.PatientId;  
			}
			set
			{
				// The patient id may be set only once, while it is still 0.
				if (m_clinical.PatientId == 0) 
				{
					m_clinical.PatientId = value;
				}
				else
					throw new NotSupportedException("You can't change the patient id of an existing clincial note record");


			}
		}

		// Note! this is the programmatic override of the
		// The readonly note property which should be
		// more a notification of string format and string length
		public string Note
		{
			get 
			{
				return m_clinical.Text;
			}
			set 
			{
				// Assign the text string in the "note" field
				// to the m_clinical.
				if (m_clinical.Text != value) 
				{
					m_clinical.Text = value;
				}
  
			}
		}

		public string ProviderId
		{
			get
			{
				return m_clinical.ProviderId;
			}
			set
			{
				// Null values and values longer than 3 characters are ignored without error.
				if (value != null && value.Length <= 3)
				{
					m_clinical.ProviderId = value;
				}
			}
		}

		public DateTime Date
		{
			get 
			{
				return m_clinical.CreateDate;
			}
			set 
			{
				m_clinical.CreateDate = value;
			}
		}

		
		public DateTime ModifiedDate
		{
			get 
			{
				return m_clinical.ModifiedDate;
			}
			set 
			{
				m_clinical.ModifiedDate = value;
			}
		}

		public int SignatureId
		{
			get 
			{
				return m_clinical.SignatureId;
			}
			set 
			{
				m_clinical.SignatureId = value;
			}
		}

		/// <summary>
		/// A note is locked when it is signed, or when it was created on or before the last
		/// month-end closeout date. Only calendar dates are compared, so times of day are ignored.
		/// </summary>
		public bool NoteIsLocked
		{
			get
			{
				// If date is on or BEFORE [the last month end close out date], return lock as true.
				if ((m_clinical.SignatureId != 0)  || (this.Date.Date <= RallatoSysCache.Practice.LastMonthEndCloseoutDate.Date))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		#endregion

		#endregion
		#region Database Operations
		/// <summary>
		/// Updates without checking the stored modified date
		/// </summary>
		/// <param name="patient"></param>
		/// <returns></returns>
		public DBOpResult DbForcedUpdate(Patient patient)
		{
			// The flag is on only for this one call, so it skips the modified-date check just
			// once.
			m_forcedUpdate = true;
			DBOpResult result = DbUpdate(patient);
			m_forcedUpdate = false;

			return result;
		}
			
	
		#region IPatientRelatedDBAware Members

		public DBOpResult DbAdd(Patient patient)
		{
			DBOpResult results;

			results = Validate(EValidationOperation.AddRecord, patient);

			if(results.Result == EDBResult.Success)
			{
				// It is valid operation, so let's do it
				if (m_clinical.Save()) 
				{
					results.Result= EDBResult.Success;
					// The item joins the patient's progress list only after a successful save.
					patient.Progress.Items.Add(this);
				}
				else
				{
					results.Result = EDBResult.GenericOperationFailure;
				}
			}
			return results;
		}

		public DBOpResult DbUpdate(Patient patient)
		{

			// just return success and a not dirty message if it is not dirty
			if (!m_clinical.Dirty) 
			{
				return new DBOpResult(EDBResult.SuccessWithInfo) 
					{ AdditionalInformation = EDBAdditionalInformation.NotDirty };
			}
			DBOpResult results;

			results = Validate(EValidationOperation.UpdateRecord, patient);

			if(results.Result == EDBResult.Success)
			{
				ClinicalNoteRecord record;
				DateTime d1, d2;

				// the forced update is provided for editing the note from the
				// fax/letter pickup utilities, when we need to keep the
				// note at the same date/times as the original note created
				// as a record
				if (!m_forcedUpdate) 
				{
					// The stored row is reread to compare modified dates. A key of 0 on the reread
					// record means the row is gone.
					record = new ClinicalNoteRecord(m_clinical.Key);

					// this shouldn't happen, so assume that the record was deleted
					if (record.Key == 0) 
					{
						results.Result = EDBResult.UpdateFailedBecauseRecordWasDeleted;
						return results;
					}

					// The CLinical note record has issues with mod dates
					// This kluggy type of coding is to fix the issue from a local problem
					d1 = new DateTime(this.ModifiedDate.Year, 
						this.ModifiedDate.Month, this.ModifiedDate.Day, 
						this.ModifiedDate.Hour, this.ModifiedDate.Minute, 
						this.ModifiedDate.Second);
					d2 = new DateTime(record.ModifiedDate.Year, 
						record.ModifiedDate.Month, record.ModifiedDate.Day, 
						record.ModifiedDate.Hour, record.ModifiedDate.Minute, 
						record.ModifiedDate.Second);

					// Both dates are cut to whole seconds before comparing, so sub-second
					// differences introduced by storage are not taken as an edit from another
					// workstation.
					if (System.DateTime.Compare(d1, d2) != 0) 
					{
						results.Result = EDBResult.ValidationFailedWithInfo;
						results.AdditionalInformation = EDBAdditionalInformation.RecordModifiedFromEditedCopy;
						results.AdditionalInfoText = "Record changed on another workstation.";
						return results;
					}

				}

				// Update the TS field here always
				DateTime previousModifiedDate = this.ModifiedDate;
				this.ModifiedDate = System.DateTime.Now; 

				// It is valid operation, so let's do it
				if (m_clinical.Update()) 
				{
					results.Result= EDBResult.Success;

					POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
						EPOAEventSpecifics.ExistingItemModified);

					e.ModifiedObjects = new Object[]{this};

					patient.Progress.Items.OnInfoChanged(e);
				}
				else
				{
					this.ModifiedDate = previousModifiedDate;
					results.Result = EDBResult.GenericOperationFailure;
				}
			}
			return results;
		}

		public DBOpResult DbDelete(Patient patient)
		{
			DBOpResult results;

			results = Validate(EValidationOperation.DeleteRecord, patient);

			if(results.Result == EDBResult.Success)
			{
				// It is valid operation, so let's do it
				if (m_clinical.Delete()) 
				{
					results.Result= EDBResult.Success;
					patient.Progress.Items.Remove(this);
				}
				else
				{
					results.Result = EDBResult.GenericOperationFailure;
				}
			}
			return results;
		}

		public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
		{
			DBOpResult results = new DBOpResult(EDBResult.Success);
			ClinicalNoteRecord record;

			if (patient == null || !patient.IsValidPatient)
			{
				results.Result = EDBResult.GenericOperationFailure;
			}
			else
			{
				// Switch to control the type of validation necessary
				switch (eOperation) 
				{
						// Deletion validation
					case EValidationOperation.DeleteRecord:
						// locked?
						if (NoteIsLocked)
						{
							results.Result = EDBResult.NotInValidStateForDeletion;
							break;
						}

						// signed?
						record = new ClinicalNoteRecord(m_clinical.Key);

						// The signature is checked on the stored row, because the in-memory copy
						// may be out of date.
						if (record.SignatureId != 0) 
						{
							results.Result = EDBResult.NotInValidStateForDeletion;
						}

						break;

						// Adding validation
					case EValidationOperation.AddRecord:
						// Update validation
					case EValidationOperation.UpdateRecord:

							// Add and update share this length check. Text must be non-null at
							// this point.
							if (m_clinical.Text.Length > MAX_NOTE_LENGTH)
							{
								results.Result = EDBResult.ValidationFailed;
								results.AdditionalInfoText = "Note Execeedes Allowable Lenght";
							}
						break;
				}
			}

			return results;
		}

		public DBOpResult Reload(Patient patient)
		{
			// ReloadRecord has no case in Validate, so only the patient check applies.
			DBOpResult results = Validate(EValidationOperation.ReloadRecord, patient);

			if(results.Result == EDBResult.Success)
			{
				// Reaload from the primary Key

				try
				{
					ClinicalNoteRecord newRec = new ClinicalNoteRecord();
				
					if (newRec.Load(m_clinical.Key))
					{
						// The container switches to the freshly loaded record, and any unsaved
						// edits on the old record are lost.
						m_clinical = newRec;

						POAEventArgs e = 
							new POAEventArgs(EInfoChangedReason.SpecificDataModified,
							EPOAEventSpecifics.ExistingItemModified);

						e.ModifiedObjects = new object[]{this};

						patient.Progress.Items.OnInfoChanged(e);
					}
					else
					{
						// Remove it from the progress items
						patient.Progress.Items.Remove(this);
						// A failed load is treated as a deleted note, so the item is removed from
						// the progress list.
						results.Result = EDBResult.GenericOperationFailure;
						Console.WriteLine("Unable to reload clinical note #" + 
							m_clinical.Key.ToString());
					}
				}

				catch (Exception ex)
				{
					results.Result = EDBResult.GenericOperationFailure;
					results.AdditionalInfoText = ex.Message;
					Console.WriteLine ("Error Refreshing object : " + ex.Message);
				}

			}
			return results;
		}
		#endregion
		#endregion
		#region IPODisplayable Members

		public long UniqueIdentifier
		{
			get
			{
				long lIdentifier = 0;

				//******************************* CONCATENATE KEYS FOR UNIQUE IDENTIFIER ********************

				lIdentifier = 4; 
				// Puts type tag 4 in the high 32 bits and the key in the low bits. Example: key 17
				// gives 4 × 2^32 + 17 = 17179869201.
				lIdentifier <<= 32;
				lIdentifier += m_clinical.Key;
				
				return lIdentifier;
			}
		}

		#endregion
	}
}
