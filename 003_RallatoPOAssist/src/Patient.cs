using System;
using System.IO;

using Rallato.PORep.FamilyFile;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.Guestimate;

using M = Rallato.PORep;
using D = Rallato.Persist;

namespace Rallato.POAssist
{
	using POACollection;
	using Progress;
	using Estimate;
    using System.Drawing;

	#region Patient definition
	/// -----------------------------------------------------------------------
	/// <summary>
	/// A POAssist "wrapper" for the <see cref="PatientRecord"/> buseness obj.
    /// </summary>
	/// -----------------------------------------------------------------------
    public class Patient : IPOAssist
	{	
		private Family m_family = null;
        private PatientRecord m_patient = null;
		private AddressRecord m_address = null;
		private PatientProgress m_progress = null;

		private M.Misc.Guestimate.InsuredRecord m_primInsured = null;
		private M.Misc.Guestimate.InsuredRecord m_secInsured = null;

		private Estimator m_insEstimator = null;
		private M.InsCarrierRecord m_primInsCarrier = null;
		private M.InsCarrierRecord m_secInsCarrier = null;
		private ClminfRecord m_claimInfoRec = null;

		/// <summary>
		/// <ALL> place holder for primary providers
		/// </summary>
		public const string ALL_PLACE_HOLDER = "<ALL>";

        /// <summary>
		/// Default public constructor
		/// </summary>
		public Patient() {}

		/// <summary>
		/// Ctor used by consumers that want to use POAssist with an already available DB aware object
		/// </summary>
		/// <param name="baseRecord"></param>
		public Patient(M.Misc.SelectPatient.SelectPatientRecord baseRecord) 
		{
			// The record is reloaded by id, so only the id is taken from the selection record.
			m_patient = new PatientRecord(baseRecord.Patientid);
		}

        public Patient(int patientId)
        {
            this.m_patient = new Rallato.PORep.FamilyFile.PatientRecord(patientId);
        }
		
		/// <summary>
		/// Ctor used by consumers that want to use POAssist with an already available DB aware object
		/// </summary>
		/// <param name="baseRecord"></param>
		public Patient(PatientRecord baseRecord) 
		{
			m_patient = baseRecord;
		}
		
		#region Patient Picture

        public Image GetPatientPicture()
        {
            return GetPatientPicture(0, 0);
        }

		/// <summary>
		/// This function returns the patient photograph associated with the current patient
		/// </summary>
		/// <param name="ResizeWidth">The desired resized width. Pass in 0 for no resizing</param>
		/// <param name="ResizeHeight">The desired resized height. Pass in 0 for no resizing</param>
		/// <returns>Returns the Image object or NULL if the image was not found</returns>
		public Image GetPatientPicture ( int ResizeWidth , int ResizeHeight ) 
		{
			// get file path
			string strPtFileName = GetPatientImageFileName( this.PatientId);

			// get image
			Image bmp = null;
			// An empty name means no picture file was found, and then null is returned.
			if( strPtFileName.Length > 0)
			{
				// Image.FromFile keeps the file open for the life of the image. The result is
				// cloned or thumbnailed and the original disposed, so the file is not left locked.
				Image bmpOriginal = Image.FromFile( strPtFileName , true );
				if( bmpOriginal != null)
				{
					// If either dimension is zero, the image keeps its size. Both must be non-zero
					// for a thumbnail.
					if( ResizeWidth == 0 || ResizeHeight == 0)
					{
						bmp = (Image)bmpOriginal.Clone();
					}
					else
					{
						// GetThumbnailImage needs an abort callback and callback data. Passing
						// null and a zero pointer is the usual form when no abort is wanted.
						bmp =bmpOriginal.GetThumbnailImage( ResizeWidth , ResizeHeight , null , (IntPtr)0 );
					}
					bmpOriginal.Dispose();
				}
			}

			return bmp;
		}
	
		// private utils
		/// <summary>
		/// Given the patient id this routine provides the full file name for the patient picture if one
		/// exists for the patient in question
		/// </summary>
		/// <param name="patientId">The patient id</param>
		/// <returns>Returns the full file name for a custom picture is one was found or an empty string if
		/// no picture was found for the patient in question</returns>
		private string GetPatientImageFileName ( int patientId ) 
		{
			// The file name pattern is 'P' followed by a marker character and the base 36
			// representation of the patientId in question, e.g. PP98777.* . The part after the '.' can be anything.
			// The marker is 'P' for positive patient ids and '-' otherwise.

			// check to see if patient id is positive
			char cAppend;
			// Zero is not positive, so id 0 takes the '-' branch and maps to "P-0".
			if( patientId > 0 )
			{
				cAppend = 'P';
			}
			else
			{
				cAppend = '-';
				// The id is made positive because itostring indexes its digit table by the
				// remainder, and a negative remainder would fall outside the table.
				patientId = -patientId;
			}

			string path = RegFuncs.GetPatientPicturePath();
			// Id 46655 gives "PPZZZ", and id -36 gives "P-10".
			string strBeginsWith = string.Format( "P{0}{1}" , cAppend , itostring( patientId , 36 ) );
			string strFile = "";

			// Any extension matches. When several files match, the first one returned by
			// Directory.GetFiles is used.
			string[] sl = Directory.GetFiles( path , strBeginsWith + ".*" );
			if( sl.Length > 0 ) strFile = sl[0];

			return strFile;
		}

		/// <summary>
		/// This is a simplified base converter that goes from the input integer source value to a target base
		/// Numeral system determined by the radix parameter
		/// </summary>
		/// <param name="sourceValue">The source integer</param>
		/// <param name="radix">The target radix</param>
		/// <returns>Returns a string which is representation of the integer value in the target radix</returns>
		private string itostring( int sourceValue , short radix) 
		{
			string result = "";
			// check if were in a supported radix range
			if( radix < 2 || radix > 36)
				throw new NotSupportedException( "Invalid Radix" );

			// treat zero as a special case
			if( sourceValue == 0)
			{
				result = "0";
			}
			else
			{
				// continue while we have non-zero dividends
				while( sourceValue != 0)
				{
					// Each pass prepends the lowest digit. For 71 in radix 36: 71 % 36 = 35 gives
					// 'Z', then 71 / 36 = 1 gives '1', so the result is "1Z". The value must be
					// non-negative here.
					result = System.Convert.ToString("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[sourceValue % radix]) + result;
					sourceValue /= radix;
				}
			}
			return result;
		}

		#endregion

		#region POAssistCheckinfoChanges
		public event CancelablePOAssistEventHandler InfoChangingEvent;

		public void OnInfoChanging(POAssistCancelEventArgs e) 
		{
			if (InfoChangingEvent != null) InfoChangingEvent(this,e);
		}
		#endregion

		#region POAssistInfoChanged

		// Event fired when any of the data in the object is modified
		public event InfoChanged InfoChangedEvent;

		public void OnInfoChanged(POAEventArgs e) 
		{
			if (InfoChangedEvent != null) 
			{
				InfoChangedEvent(this,e);
			}
		}
		#endregion

		#region IPOAssist Members

        /// <summary>
        /// Disposes all data associated with this object. The patient object can be reused after a call to this method
        /// </summary>
        /// <param name="FireClearEvent">True if info changed events have to be thrown and we have oppotunity to cancel (for UI apps). False otherwise(for service apps).
        /// This is applicable only for patient object for non-service apps when there is already a patient selected in the session
        /// </param>
        public void Clear(bool FireClearEvent)
        {
            // Clearing goes ahead unless a handler cancels. Handlers are only asked when there is
            // a patient and FireClearEvent is true.
            bool isClearView = true;

            if( this.m_patient != null && FireClearEvent == true )  // m_patient is being cleared here 
            {
                // Exposed event is thrown only if there is a patient in the session before this call.
                POAssistCancelEventArgs e = new POAssistCancelEventArgs();
                OnInfoChanging(e);
                if( !e.Cancel )
                    isClearView = true;
                else
                    isClearView = false;
            }

            if( isClearView == true )

            {
                // The patient is dropped before the sub-objects are cleared, so they see no
                // patient while clearing.
                this.m_patient = null;

                if( m_family != null)
                    m_family.Clear( FireClearEvent );
                // The next FamilyMembers read loads the family again.
                m_family = null;

                if( m_progress != null)
                    m_progress.Clear( FireClearEvent );

                if( m_insEstimator != null)
                    m_insEstimator.Clear( FireClearEvent );

                // Cached records are nulled so the lazy getters reload them for the next patient.
                m_primInsured = null;
                m_secInsured = null;
                m_primInsCarrier = null;
                m_secInsCarrier = null;
                m_claimInfoRec = null;
                m_address = null;

                // Service callers pass false and get no ObjectCleared notification.
                if (FireClearEvent)
                    OnInfoChanged(new POAEventArgs( EInfoChangedReason.ObjectCleared));
            }
        }

		/// <summary>
		/// Use this property to tell if this patient assist object has any valid medical insurance coverage
		/// </summary>
		public bool HasMedicalInsurance
		{
			get
			{
				if( m_patient != null)
				{
					if( m_patient.PrimMedInsuredId != 0 || m_patient.SecMedInsuredId != 0)
						return true;
				}
				return false;
			}
		}

		// just held for legacy purposes.
		/// <summary>
		/// Patients can be set as valid or invalid from within POAssist. Use this flag to check if this patient
		/// object is considered to be valid. Note that a patient id of 0 is always invalid.
		/// </summary>
		public bool IsValidPatient
		{
			get
			{
				if( m_patient != null && m_patient.PatientId != 0)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Refreshes the data of this object
		/// </summary>
		public void Refresh() 
		{
			// With no patient selected, Refresh does nothing and fires no event.
			if( m_patient != null)
			{
                // create a new patient record and refresh this objects internal representaion of data
                // A new record replaces the old one, so holders of the previous record keep stale
                // data.
                m_patient = new PatientRecord(m_patient.PatientId);

				// clear any member objects that may have been created; the family loads again on
				// next use
				if( m_family != null)
					m_family.Clear( false );
				m_family = null;

				// All sub-objects are cleared before any is refreshed, so none refreshes against
				// another's stale state.
				if( m_progress != null)
					m_progress.Clear( false );

				if( m_insEstimator != null)
					m_insEstimator.Clear( false );

				// refresh all member objects
				if( m_family != null)
					m_family.Refresh();

				if( m_progress != null)
					m_progress.Refresh();

				if( m_insEstimator != null)
					m_insEstimator.Refresh();

				// invalidate other records
				m_primInsured = null;
				m_secInsured = null;
				m_primInsCarrier = null;
				m_secInsCarrier = null;
				m_claimInfoRec = null;
				m_address = null;

				OnInfoChanged(new POAEventArgs( EInfoChangedReason.ObjectRefreshed));
			}
		}
		#endregion

		/// <summary>
		/// Loads the data contained in this object to refect the new patient
		/// </summary>
		/// <param name="patientId">The patient id</param>
		public void Select( int patientId)
		{
			Select( new PatientRecord(patientId));
		}
        
		/// <summary>
		/// This method loads the patient data to that contained in this object
		/// </summary>
        /// <param name="pr">The patient to set</param>
		public void Select( PatientRecord pr )
		{
			// Handlers are only asked to approve the change when a patient is already selected. A
			// cancel leaves the current patient untouched.
			if( m_patient != null)
			{
				// throw a request refresh event whose cancellation allows the data associated with the object
				// to be updated. delegates for this event should be able to apply the refreshed data themselves.
				POAssistCancelEventArgs e = new POAssistCancelEventArgs();
				OnInfoChanging(e);
				if( e.Cancel == true)
					return;
			}

			// clean up for any existing sub-objects
			Clear( false );

			// load the appropriate patient record
			m_patient = pr;

			// refresh sub-objects used own their own caching rules - this is an optimization on
			// patient object selection so that subsequent calls to clear and refresh methods on
			// these sub-objects, if needed, would be lazy-inited.
            if (m_progress != null)
                 m_progress.Select();
                
            // dito
			if( m_insEstimator != null)
				m_insEstimator.Refresh();

			// Clear(false) above fires nothing, so listeners see this single NewObjectSelected
			// event and no ObjectCleared before it.
			OnInfoChanged(new POAEventArgs( EInfoChangedReason.NewObjectSelected));
		}

		/// <summary>
		/// Sets up the patient based given the supplied patient
		/// </summary>
		/// <param name="sp">The record to base everything on</param>
		public void Select( M.Misc.SelectPatient.SelectPatientRecord sp )
		{
			Select( new PatientRecord(sp.Patientid));
		}

		#region Properties
		/// <summary>
		/// the patient id associated with the current patient
		/// </summary>
		public int PatientId	
		{
			get
			{
				if( m_patient != null)
					return m_patient.PatientId;
				return 0;
			}
		}

		/// <summary>
		/// Returns the patient age in years
		/// </summary>
		public int Age
		{
			get
			{
				DateTime bday = this.BirthDay;

				// With no patient, BirthDay is MinValue, and the age is reported as 0.
				if (bday == DateTime.MinValue)
					return 0;
					
				DateTime now = DateTime.Today;
				// A year counts only once this year's birthday is reached.
				int age = now.Year - bday.Year;
				if (bday.AddYears(age) > now)
					age--;
				return age;
			}
		}

		/// <summary>
		/// the patient privacy flags associated with the current patient
		/// </summary>
		public EPrivacyFlag PrivacyFlags 
		{
			get
			{
				if( m_patient != null)
					return m_patient.PrivacyFlags;
				return EPrivacyFlag.None;
			}
		}
		
		/// <summary>
		/// the patient fee schedule
		/// </summary>
		public int FeeSchedule
		{
			get
			{
				if( m_patient != null)
					return m_patient.FeeSchedule;
				return 0;
			}
		}

		/// <summary>
		/// Returns true if a patient is valid and he has any medical alerts associated with him
		/// </summary>
		public bool HasMedicalAlerts
		{
			get
			{
				if( m_patient != null)
				{
					if( m_patient.MedicalAlertMask != 0)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if a patient is valid and he has any Rx associated with him
		/// </summary>
		public bool HasRx
		{
			get
			{
				if( m_patient != null)
				{
					return LegacyFuncs.DoesPatientHaveRx( m_patient.PatientId);
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if a patient is valid and he has any referral associated with him
		/// </summary>
		public bool HasReferral
		{
			get
			{
				if( m_patient != null)
				{
					return LegacyFuncs.DoesPatientHaveReferral( m_patient.PatientId);
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if a patient is valid and he has any treatment plan associated with him
		/// </summary>
		public bool HasTreatmentPlan
		{
			get
			{
				if( m_patient != null)
				{
					return LegacyFuncs.DoesPatientHaveTreatmentPlan( m_patient.PatientId);
				}
				return false;
			}
		}
		
		/// <summary>
		/// Returns true if a patient is valid and he has any questionaire associated with him
		/// </summary>
		public bool HasQuestionaire
		{
			get
			{
				if( m_patient != null)
				{
					return LegacyFuncs.DoesPatientHaveQuestionaire( m_patient.PatientId);
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if a patient is valid and he has any perio data associated with him
		/// </summary>
		public bool HasPerio
		{
			get
			{
				if( m_patient != null)
				{
					return LegacyFuncs.DoesPatientHavePerio( m_patient.PatientId);
				}
				return false;
			}
		}

		/// <summary>
		/// The patient's icon flags in one mask: 0x1 prescription, 0x2 referral, 0x4 treatment
		/// plan, 0x8 questionnaire, 0x10 perio. No table here holds document center attachments
		/// (0x20), so that bit stays clear.
		/// </summary>
		public long GetPatientIconsStatus
		{
			get
			{
				long status = 0;
				if( HasRx ) status |= 0x1L;
				if( HasReferral ) status |= 0x2L;
				if( HasTreatmentPlan ) status |= 0x4L;
				if( HasQuestionaire ) status |= 0x8L;
				if( HasPerio ) status |= 0x10L;
				return status;
			}
		}

        /// <summary>
        /// The patient alert associated with this patient
        /// </summary>
        public short PatientAlert
        {
            get
            {
                if (m_patient != null)
                    return m_patient.PatientAlert;

                return 0;
            }
        }
        
        /// <summary>
        /// The patient status associated with this patient
        /// </summary>
        public M.EPatientStatus PatientStatus
        {
            get
            {
                if (m_patient != null)
                    return m_patient.Status;

                return M.EPatientStatus.Undefined;
            }
        }


		/// <summary>
		/// The patient's birthday. If no valid patient has been selected this class returns an invalid date (DateTime.MinValue)
		/// </summary>
		public DateTime BirthDay
		{
			get
			{
				if( m_patient != null)
					return m_patient.BirthDate;
				return DateTime.MinValue;
			}
		}
		
		/// <summary>
		/// The patient's SSN
		/// </summary>
		public string SSN
		{
			get
			{
				if( m_patient != null)
					return m_patient.SSN;
				return "";
			}
		}

		/// <summary>
		/// The patient's chart number
		/// </summary>
		public string ChartNumber
		{
			get
			{
				if( m_patient != null)
					return m_patient.ChartNum;
				return "";
			}
		}
		
		/// <summary>
		/// THe patient medical alert mask
		/// </summary>
		public Int64 MedicalAlertMask
		{
			get
			{
				if( m_patient != null)
					return m_patient.MedicalAlertMask;
				return 0;
			}
		}

		/// <summary>
		/// Patient's home phone number if one exists
		/// </summary>
		public string HomePhone
		{
			get
			{
				// This needs a selected patient. The address is cached until Clear or Refresh.
				if( m_address == null)
					m_address = new AddressRecord( m_patient.AddressId);
				return m_address.Phone;
			}
		}

		/// <summary>
		/// Can be used to get the patient's progress
		/// </summary>
		public PatientProgress	Progress
		{
			get
			{
				// Created on first use and kept across Select. Select and Clear reuse the same
				// instance.
				if( m_progress == null)
					m_progress = new PatientProgress( this );

				return m_progress;
			}
		}

		/// <summary>
		/// If available returns the default claim inf record associated with the patient
		/// </summary>
		public ClminfRecord DefaultClaimInfo
		{
			get
			{
				if( m_claimInfoRec == null)
				{
					// verify that this patient is valid and he has a valid claim info record associated with him
					if( this.IsValidPatient == true)
					{
						// A ClaimInfoId of 0 means no claim record, and the property then stays
						// null.
						if( m_patient.ClaimInfoId != 0)
						{
							m_claimInfoRec = new ClminfRecord( m_patient.ClaimInfoId );
						}
					}
				}

				return m_claimInfoRec;
			}
		}

		/// <summary>
		/// A copy of the patient insurance info
		/// </summary>
		public Estimator Estimator
		{
			get
			{
				if( m_insEstimator == null)
					m_insEstimator = new Estimator( this );

				return m_insEstimator;
			}
		}
		
		/// <summary>
		/// Use this method to set update the claim info record if one exists or add a new one
		/// </summary>
		/// <param name="referralId"></param>
		/// <param name="refIdNumber"></param>
		/// <param name="refIdType"></param>
		public void UpdateClaimInfoRec( int referralId , string refIdNumber , EReferralType refIdType )
		{
			bool newRecord = false;
			// This getter call may load m_claimInfoRec as a side effect. A new record is created
			// only when none exists.
			if( DefaultClaimInfo == null )
			{
				m_claimInfoRec = new ClminfRecord();
				newRecord = true;
			}

			if( m_claimInfoRec != null)
			{
				m_claimInfoRec.ReferralId = referralId;
				m_claimInfoRec.RefIdNumber = refIdNumber;
				m_claimInfoRec.RefIdType = refIdType;

				// New records are saved, while existing ones are updated in place.
				if( newRecord )
					m_claimInfoRec.Save();
				else
					m_claimInfoRec.Update();

				// The patient row is written only when its pointer differs from the saved claim
				// record's id.
				if( m_patient.ClaimInfoId != m_claimInfoRec.ClaimInfId )
				{
					m_patient.ClaimInfoId = m_claimInfoRec.ClaimInfId;
					m_patient.Update();
				}

			}
		}

		// whacko: this is a trigger from commstation to reload medical alerts !!! 
		public void Klugde_RefreshMedicalAlerts()
		{
			if( m_patient != null)
			{
				// A fresh Patient reads the current stored values. Only the alert mask is copied
				// over, and the event fires only on a real change.
				Patient pa = new Patient( this.PatientId );
				if( pa.MedicalAlertMask != this.MedicalAlertMask )
				{
					m_patient.MedicalAlertMask = pa.MedicalAlertMask;
					OnInfoChanged( new POAEventArgs( EInfoChangedReason.SpecificDataModified));
				}
			}
		}
        
        // whacko: this is a trigger from commstation to reload patient referral !!! 
        public void Kludge_RefreshPatientReferral()
        {
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
        }
        		
		// whacko: this is a trigger from commstation to reload patient alerts !!! 
		public void Klugde_RefreshPatientAlerts()
		{
			if( m_patient != null)
			{
				// The same pattern as the medical alert reload, applied to the patient alert value
				// only.
				Patient pa = new Patient( this.PatientId );
				if( pa.PatientAlert != this.PatientAlert )
				{
					m_patient.PatientAlert = pa.PatientAlert;
					OnInfoChanged( new POAEventArgs( EInfoChangedReason.SpecificDataModified));
				}
			}
		}
		
		/// <summary>
		/// Returns the id of the primary provider for this patient
		/// </summary>
		public string PrimaryProviderId
		{
			get
			{
				if( m_patient != null)
				{
					return m_patient.PrimProviderId;
				}
				return "";
			}
		}

		/// <summary>
		/// Returns the id of the secondary provider for this patient
		/// </summary>
		public string SecondaryProviderId
		{
			get
			{
				if( m_patient != null)
				{
					return m_patient.SecProviderId;
				}
				return "";
			}
		}

		/// <summary>
		/// Returns an object that contains all info on the primary provider for this patient
		/// </summary>
		public Provider PrimaryProvider
		{
			get
			{
				// This needs a selected patient. The lookup goes through the shared user cache,
				// not a new record.
				return RallatoSysCache.Users.FindById( m_patient.PrimProviderId );
			}
		}
	
		public bool HasPrimaryDentalIns
		{
			get
			{
				// This needs a selected patient. A zero insured id means no coverage.
				return ( m_patient.PrimInsuredId != 0 );
			}
		}
	
		public bool HasSecondaryDentalIns
		{
			get
			{
				return ( m_patient.SecInsuredId != 0 );
			}
		}

		public M.Misc.Guestimate.InsuredRecord PrimInsured
		{
			get
			{
				if( m_primInsured == null )
				{
					// Built from the stored id even when it is 0. The result is cached until Clear
					// or Refresh.
					m_primInsured = new M.Misc.Guestimate.InsuredRecord(m_patient.PrimInsuredId);
				}
				return m_primInsured;
			}
		}
		
		public M.Misc.Guestimate.InsuredRecord SecInsured
		{
			get
			{
				if( m_secInsured == null )
				{
					m_secInsured = new M.Misc.Guestimate.InsuredRecord(m_patient.SecInsuredId);
				}
				return m_secInsured;
			}
		}

		public M.InsCarrierRecord PrimaryInsuranceCarrier
		{
			get
			{
				if( m_primInsCarrier == null)
				{
					// The carrier comes from the insured's plan id, so this loads PrimInsured
					// first when needed.
					m_primInsCarrier = new M.InsCarrierRecord( this.PrimInsured.InsPlanId );
				}
				return m_primInsCarrier;
			}
		}
		
		public M.InsCarrierRecord SecondaryInsuranceCarrier
		{
			get
			{
				if( m_secInsCarrier == null)
				{
					m_secInsCarrier = new M.InsCarrierRecord( this.SecInsured.InsPlanId );
				}
				return m_secInsCarrier;
			}
		}
		/// <summary>
		/// Use this property to get a string containing the patient's full name - first name space middle name, space last name
		/// </summary>
		public string Name_FML
		{
			get
			{
				string res = this.FirstName + " ";
				// The middle name is written as an initial with a period: "Ann B. Smith".
				if( this.MiddleName.Length > 0)
					res = res + this.MiddleName + ". ";
				res = res + this.LastName;

				return res;
			}
		}

		/// <summary>
		/// Use this property to get a string containing the patient's last name, first name, middle name
		/// </summary>
		public string Name_LFM
		{
			get
			{
				// Example output: "Smith, Ann B.".
				string res = this.LastName + ", ";
				res = res + this.FirstName;
				if( this.MiddleName.Length > 0)
					res = res + " " + this.MiddleName + ".";
				return res;
			}
		}
		
		/// <summary>
		/// Use this property to get a string containing the patient's last name, first name, middle name, and any prtferred name that might exist
		/// </summary>
		public string Name_LFMP
		{
			get
			{
                string result;
                if (this.PreferredName.Length != 0)
                {
                    // Example output: "Smith, Ann B. (Annie)".
                    result = string.Format("{0} ({1})" , Name_LFM , this.PreferredName );
                }
                else
                    result = Name_LFM;

                return result;
			}
		}

		/// <summary>
		/// Use this property to get a string containing the patient's last name, first name, middle name, any prtferred name that might exist and any privacy flags
		/// - The format of the string is NAME [PT Num] - DENOTED PRIVACY REQUESTS
		/// </summary>
		public string Name_LFMP_Chart_PRIVACY
		{
			get
			{
				string res = this.Name_LFMP;
				// Example output: "Smith, Ann (Annie) [C100] - PRIVACY REQUESTS". Any privacy flag
				// adds the suffix.
				if( m_patient.ChartNum != "" )
					res = res + " [" +m_patient.ChartNum + "]" ;
				if( this.PrivacyFlags != EPrivacyFlag.None )
					res = res + " - PRIVACY REQUESTS" ;
				return res;
			}
		}

		#region backwards compatibility for CS
		/// <summary>
		/// Use this property to get a string containing the patient's full name followed by the title
		/// </summary>
		public string Name_FMLT
		{
			get
			{
				// This needs a selected patient for the title.
				return this.Name_FML + " " + m_patient.Title;
			}
		}
		#endregion
		
		/// <summary>
		/// Use this property to get a string containing the patient's full name - last name, first name, middle name
		/// </summary>
		public string Name_LFMP_PRIVACY
		{
			get
			{
				string res = this.Name_LFMP;
				// Note the two spaces and square brackets, unlike Name_LFMP_Chart_PRIVACY.
				if( this.PrivacyFlags != EPrivacyFlag.None )
					res = res + "  [PRIVACY REQUESTS]" ;
				return res;
			}
		}

		/// <summary>
		/// Returns the patient first name if a valid patient is set.
		/// </summary>
		public string FirstName
		{
			get
			{
				if( m_patient != null)
					return m_patient.FirstName;
				return "";
			}
		}

		/// <summary>
		/// Returns the patient last name if a valid patient is set.
		/// </summary>
		public string LastName
		{
			get
			{
				if( m_patient != null)
					return m_patient.LastName;
				return "";
			}
		}

		/// <summary>
		/// Returns the patient middle name if a valid patient is set.
		/// </summary>
		public string MiddleName
		{
			get
			{
				if( m_patient != null)
					return m_patient.MiddleName;
				return "";
			}
		}

		/// <summary>
		/// Returns the patient preferred name if a valid patient is set.
		/// </summary>
		public string PreferredName
		{
			get
			{
                if (m_patient != null)
                    return m_patient.PreferredName;
                return "";
			}
		}

		/// <summary>
		/// Updates the patient claiminfo record with the specified id pointer
		/// </summary>
		/// <param name="newId"></param>
		/// <returns></returns>
		public bool UpdatedPatientClaimInfoId( int newId )
		{
			bool retVal = false;
			// This returns false when the id is unchanged or the update fails. Only a changed id
			// is written.
			if(m_patient.ClaimInfoId != newId)
			{
				m_patient.ClaimInfoId = newId;
				
				if(m_patient.Update())
					retVal = true;
			}
			return retVal;
		}

		public int DefaultClaimInfoId
		{
			get
			{
				return m_patient.ClaimInfoId;
			}
		}

		/// <summary>
		/// The internal ID of the internal guarantor
		/// </summary>
		public int GuarantorId
		{
			get
			{
				if( m_patient != null)
					return m_patient.GuarantorId;
				return 0;
			}
		}

		/// <summary>
		/// The members of a patient family
		/// </summary>
		public Patient[] FamilyMembers
		{
			get
			{
				if( m_patient == null)
					return null;

				// The family is cached and reused until Clear or Refresh clears it.
				if( m_family == null)
					m_family = new Family( this );

				return m_family.Members;
			}
		}

		/// <summary>
		/// The patient guarantor
		/// </summary>
		public Patient Guarantor
		{
			get
			{
				if( m_patient != null)
				{
					// The patient is its own guarantor when both ids match, so no family lookup is
					// needed.
					if( this.PatientId == this.GuarantorId)
						return this;

					Patient[] members = this.FamilyMembers;
					foreach( Patient p in members)
					{
						if( p.PatientId == this.GuarantorId)
							return p;
					}
				}
				return null;
			}
		}
		#endregion
	}
	#endregion
}
