/*
 * Tracks, for one patient, whether each of 32 tooth positions is primary or permanent by storing
 * one dated record per switch, and groups the patient's progress areas in a lazy container.
 * Dentition loads the records, renumbers legacy positions and keeps them sorted by position, then
 * date, with its own Compare, which lets GetDentitionState stop early while counting switches.
 * SetDentition reads today's state, saves a new record only when the request needs a switch,
 * re-sorts, and reports the new state as a ToothChangeInfo through InfoChangedEvent.
 * PatientProgress creates Dentition, items and treatment cases on first access and forwards Clear,
 * Select and Refresh only to those already created.
 */
using System;
using System.Collections;

using Rallato.Shared.Nondb;
using Rallato.Persist;

using Rallato.PORep;
using Rallato.PORep.Progress;

using Rallato.POAssist.Progress.Mouth;


namespace Rallato.POAssist.Progress
{
    #region Dentition

    /// <summary>
    /// Holds the dentition change records of one patient; a tooth's state is the parity of its
    /// records, so each saved record stands for a switch rather than an absolute value.
    /// </summary>
    public class Dentition : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IComparer
    {
	    #region Member Variables
        /// <summary>
        /// Kept sorted by tooth position, then date; set to null by Clear until the next read of
        /// DentitionCollections or a Refresh.
        /// </summary>
        EntityCollection    m_dentitionRecords = null;
        Patient             m_linkedPatient    = null;
        #endregion

        /// <summary>
        /// Loads eagerly, so linkedPatient must be non-null and the records are read before the
        /// constructor returns.
        /// </summary>
        public Dentition(Patient linkedPatient)
        {
            m_linkedPatient = linkedPatient;
            Load(linkedPatient.PatientId);
        }

        #region Public Properties
        public EntityCollection DentitionCollections
        {
            get
            {
                // Reloads when Clear has dropped the records, so callers never see null here.
                if (m_dentitionRecords == null)
                    Load(m_linkedPatient.PatientId);
                return m_dentitionRecords;
            }
        }
        #endregion

        #region Exposed Members
        /// <summary>
        /// Applies the request to positions 1 through 32 with per-tooth events suppressed, then
        /// raises one PrimPermChange event carrying every ToothChangeInfo produced. A failed save
        /// makes the result false but the remaining teeth are still processed; teeth already in the
        /// requested state add nothing, and no event fires when nothing changed.
        /// </summary>
        public bool SetDentitionForAllTeeth(EDentitionChangeRequest eRequest)
        {
            bool retval = true;
            ArrayList changedTeethList = new ArrayList();

            for (short toothIndex = 1; toothIndex <= 32; ++toothIndex)
            {
                ToothChangeInfo changeinfo;
                if (SetDentition(toothIndex, eRequest, out changeinfo,false) == false)
                    retval = false;
                else if (changeinfo != null)
                {
                    changedTeethList.Add(changeinfo);
                }
            }

            if (changedTeethList.Count > 0)
            {
                POAEventArgs e = new POAEventArgs (EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.PrimPermChange);
                ToothChangeInfo []ToothChange = new ToothChangeInfo [changedTeethList.Count];
                changedTeethList.CopyTo (ToothChange);
                e.ModifiedObjects = ToothChange;

                OnInfoChanged (e);
            }

            return retval;
        }

        /// <summary>
        /// Overload for a single tooth that raises its own event at once.
        /// </summary>
        public bool SetDentition(short toothPosition, EDentitionChangeRequest eRequest)
        {
            ToothChangeInfo ChangeInfo;
            return SetDentition(toothPosition,eRequest, out ChangeInfo, true);
        }


        public bool SetDentition(short toothPosition, EDentitionChangeRequest eRequest,out ToothChangeInfo ChangeInfo, bool bFireEvent)
        {
            // The current state is judged for the end of today, so records dated after today are
            // not counted.
            EDentitionState ecurState = GetDentitionState(toothPosition, DateTime.Today);
            bool shouldSave = false;
            bool succeeded = true;
            ChangeInfo = null;

            // SetToPermanent and SetToPrimary save only when the tooth is in the opposite state;
            // Toggle always saves. When nothing is saved the method returns true and ChangeInfo
            // stays null.
            switch (eRequest)
            {
                case EDentitionChangeRequest.SetToPermanent:
                    if (ecurState == EDentitionState.Primary)
                        shouldSave = true;
                    break;
                case EDentitionChangeRequest.SetToPrimary:
                    if (ecurState == EDentitionState.Permanent)
                        shouldSave = true;
                    break;
                case EDentitionChangeRequest.Toggle:
                    shouldSave = true;
                    break;
            }

            if (shouldSave == true)
            {
                // The new record carries no state; it adds one more entry for this tooth, which
                // GetDentitionState counts as another switch.
                DentitionRecord newRec = new DentitionRecord(m_linkedPatient.PatientId, toothPosition);
                succeeded = newRec.Save();

                if (succeeded == true)
                {
                    // Added only after a successful save, so the cached list never holds a record
                    // that failed to save.
                    m_dentitionRecords.Add(newRec);
                    // eldest to newest

                    m_dentitionRecords.Sort(this);

                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.PrimPermChange);
                    // The reported state is the opposite of the one read before saving, that is,
                    // the tooth's new state.
                    e.ModifiedObjects = new Object [] { new ToothChangeInfo(toothPosition,(ecurState == EDentitionState.Permanent) ? EDentitionState.Primary : EDentitionState.Permanent)};

                    // Handed back even when bFireEvent is false, which is how
                    // SetDentitionForAllTeeth collects changes into one event.
                    ChangeInfo = e.ModifiedObjects[0] as ToothChangeInfo;

                    if (bFireEvent == true)
                        OnInfoChanged(e);
                }
            }
            return succeeded;
        }

        /// <summary>
        /// Counts this tooth's records dated on or before the end of toDate; an odd count means
        /// Primary, an even one (zero included) Permanent. For example, three records up to that
        /// day give Primary, and a tooth with no records is Permanent.
        /// </summary>
        public EDentitionState GetDentitionState(short toothPosition, DateTime toDate)
        {
            int nSwaps = 0; // prim->perm, or perm->prim
            // One for initial end of day adjsutment and the other one is to ensure that the hours and minutes change has
            // no effect on the comparison since all it does is that it adds hour and minutes to the date time member
            // resulting in much value than the actual date being passed.
            toDate = toDate.AddHours((23.0 - toDate.Hour));
            // For a time of 10:15:30 the three steps give 23:15:30, then 23:59:30, then 23:59:59,
            // so any record from that same day is not treated as later.
            toDate = toDate.AddMinutes((59.0 - toDate.Minute));
            toDate = toDate.AddSeconds((59.0 - toDate.Second));
            
            // Reading through the property reloads the records if Clear dropped them.
            foreach (DentitionRecord dRecord in DentitionCollections) 
            {
                // we are zipped past the teeth position we care about.
                if (dRecord.ToothPosition > toothPosition) 
                {
                    // The sort by position, then date, makes both breaks correct: higher positions
                    // and newer records of the same tooth can only come later in the list.
                    break;
                }

                // this record holds the date we want.
                if (dRecord.ToothPosition == toothPosition) 
                {
                    // This record is a change that happened after the date that we care about
                    // get out of here.
                    if (dRecord.Date > toDate)
                        break;

                     nSwaps ++;
                }
            }

            if (nSwaps % 2 != 0) 
            {
                return EDentitionState.Primary;
            } 
            else 
            {
                return EDentitionState.Permanent;
            }


        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads all of the patient's records, replaces positions above 32 with the value from
        /// MouthFilter.GetToothPosition and sorts; the renumbering has to happen before the sort
        /// because position is the first sort key.
        /// </summary>
        private void Load(int patientId)
        {
            m_dentitionRecords = DentitionRecord.LoadAllForPatient(patientId);

            // lets take care of tooth numbering for legacy
            foreach (DentitionRecord dRecord in m_dentitionRecords)
            {
                if (dRecord.ToothPosition > 32)
                {
                    dRecord.ToothPosition = MouthFilter.GetToothPosition((ERallatoToothNumber)dRecord.ToothPosition);   
                }
            }

            m_dentitionRecords.Sort(this);
        }
        #endregion

        #region All the Interface Implementation I don't like to do even if I have to
        #region IPOAssistInfoChanged Implementation
        public event InfoChanged InfoChangedEvent;
        /// <summary>
        /// Raises InfoChangedEvent with this Dentition as sender; without subscribers nothing
        /// happens.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                InfoChangedEvent(this,e);
            }
        }
        #endregion

        #region IPOAssist Implementation
        /// <summary>
        /// Only drops the cached records; the next DentitionCollections read loads them again.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            // Kill the object...
            // Tell My Owner To Tell Everyone
            m_dentitionRecords = null;
            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        internal void Select()
        {   
            // Cleared silently so listeners get a single NewObjectSelected event.
            Clear(false);      
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }

        public void Refresh()
        {
            // Reloads at once instead of waiting for the next read, then notifies listeners.
            Load(m_linkedPatient.PatientId);
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion

   
        #region IComparer Implementation

        /// <summary>
        /// Orders by tooth position, then by date with the oldest first; records with equal
        /// position and date compare equal. Both arguments must be DentitionRecord or the cast
        /// throws InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {
            DentitionRecord dRecX = (DentitionRecord)x;
            DentitionRecord dRecY = (DentitionRecord)y;
            if (dRecX.ToothPosition < dRecY.ToothPosition)
                return -1;
            if (dRecX.ToothPosition > dRecY.ToothPosition)
                return 1;

            if (dRecX.Date < dRecY.Date)
                return -1;

            if (dRecX.Date > dRecY.Date)
                return 1;

            return 0;
        }
        #endregion


        #region IPOAssistInfoChanging Implementation
        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this,e);
        }
        #endregion
        #endregion        
    }
    #endregion

    #region ToothChangeInfo
    /// <summary>
    /// Describes one tooth's switch: its position and the state it has after the switch.
    /// </summary>
    public class ToothChangeInfo
    {
        short m_toothNumber = 0;
        EDentitionState m_dentition = EDentitionState.Permanent;

        public ToothChangeInfo(short toothPos, EDentitionState edentition)
        {
            ToothPosition = toothPos;
            m_dentition = edentition;
        }

        #region Public Properties
        #region ToothPosition
        public short ToothPosition
        {
            get
            {
                return m_toothNumber;
            }

            set
            {
                m_toothNumber = value;
            }
        }

        #endregion
        #region Dentition
        public EDentitionState Dentition
        {
            get
            {
                return m_dentition;
            }

            set
            {
                m_dentition = value;
            }
        }
        #endregion
        #endregion
    }
    #endregion

    #region PatientProgress
    /// <summary>
    /// Groups a patient's dentition, progress items, treatment cases and referral info; the first
    /// three are created on first access and given this object or the patient.
    /// </summary>
    public class PatientProgress : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        #region Member Variables
        Dentition                   m_dentition     = null;
        Patient                     m_linkedPatient = null;
        Rallato.POAssist.Progress.Items.ProgressItems m_progressItems = null;
        Rallato.POAssist.Progress.TxCases.TreatmentCases m_txCases = null;
        /// <summary>
        /// Created with the object, unlike the other parts, which stay null until first used.
        /// </summary>
        Rallato.Shared.Legacy.RelatedReferralInfo m_relatedReffalInfo = new Rallato.Shared.Legacy.RelatedReferralInfo();

        #endregion
        
        #region Constructors
        public PatientProgress(Patient patient)
        {
            m_linkedPatient = patient;
        }
        #endregion

        #region Public Accessors

        public Dentition Dentition
        {
            get
            {
                // Constructing Dentition loads its records at this moment.
                if (m_dentition == null)
                    m_dentition = new Dentition(m_linkedPatient);
                return m_dentition;
            }
        }


        public Rallato.Shared.Legacy.RelatedReferralInfo ReferralInfo
        {
            get 
            { 
                return m_relatedReffalInfo; 
            }
            // Nothing happens when the new value matches the current one memberwise. Claim info is
            // updated from the new referral when the patient was referred by someone.
            set 
            { 
                if(m_relatedReffalInfo.CompareMemberwise(value) == false)
                {
                    if(value.ProviderReferralType == EProviderReferralType.Referred)
                    {
                        m_linkedPatient.UpdateClaimInfoRec(value.ReferralId, value.ReferralIdNumber, value.ReferralType);
                    }

                    m_relatedReffalInfo = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.RelatedReferralChanged));
                }
            }
        }
        #endregion

        #region Patient Descriptive Information

        public Patient Patient
        {
            get { return m_linkedPatient; }
        }

        #endregion

        #region Treatment Progress

        public Rallato.POAssist.Progress.Items.ProgressItems Items
        {
            get
            {
                if (m_progressItems == null)
                    m_progressItems = new Rallato.POAssist.Progress.Items.ProgressItems(this);
                return m_progressItems;
            }
        }
        #endregion

        #region Treatment Cases

        public Rallato.POAssist.Progress.TxCases.TreatmentCases TreatmentCases
        {
            get
            {
                if (m_txCases == null)
                    m_txCases = new Rallato.POAssist.Progress.TxCases.TreatmentCases(this);

                return m_txCases;
            }
        }

        #endregion

        #region All the Interface Implementation I don't like to do even if I have to
        #region  IPOAssistInfoChanged Implementation
        public event InfoChanged InfoChangedEvent;
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                InfoChangedEvent(this,e);
            }
        }
        #endregion

        #region IPOAssist Implementation
        /// <summary>
        /// Clears only the parts created so far; referral info is cleared only when FireClearEvent
        /// is set. Each child raises its own event before this object raises ObjectCleared.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            if (m_dentition != null)
                m_dentition.Clear(FireClearEvent);
            if (m_progressItems != null)
                m_progressItems.Clear(FireClearEvent);
            if(m_relatedReffalInfo != null)
            {
                if(FireClearEvent)
                {
                    m_relatedReffalInfo.Clear();
                }
            }
            if (m_txCases != null)
                m_txCases.Clear(FireClearEvent);

            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        /// <summary>
        /// Unlike Clear, referral info is cleared in every case, and each created child runs its
        /// own Select before NewObjectSelected fires here.
        /// </summary>
        internal void Select()
        {
            if (m_dentition != null)
                m_dentition.Select();
            if (m_progressItems != null)
                m_progressItems.Select();
            if(m_relatedReffalInfo != null)
            {
                m_relatedReffalInfo.Clear();
            }
            if (m_txCases != null)
                m_txCases.Select();

            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }
        /// <summary>
        /// Referral info is not reloaded; only the children created so far are refreshed.
        /// </summary>
        public void Refresh()
        {
            if (m_dentition != null)
                m_dentition.Refresh();
            if (m_progressItems != null)
                m_progressItems.Refresh();
            if (m_txCases != null)
                m_txCases.Refresh();

            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion

        #region IPOAssistInfoChanging Implementation
        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this,e);
        }
        #endregion
        #endregion

	}
    #endregion

}
