/*
 * Persists one appointment row from Appt_dat and adds display values that are worked out from it
 * for a grid. Mapped setters mark the record Dirty, and AppointmentId also raises KeyValueChanged
 * so the persistence layer treats it as the row identity. LabCase asks a native library for the
 * appointment's lab case status and turns the answer into a short code. ContinuingCare summarises
 * the patient's pending recalls, and DateTimeString formats the combined date and time, with year
 * 9999 standing for an unscheduled appointment. QueryMetaData tells the grid which of these
 * properties to show as columns.
 */
using System;
using System.Runtime.InteropServices;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
    [TableMapping("Appt_dat"), DefineFilter("LoadByPatientId", "PatientId = ?", "@patId"), DefineFilter("LoadByNewPatAddressID", "NewPatAddressId = ?", "@newPatAddressId")]
    public class ApptRecord : Persistent, IMetaDataCollection
    {
        #region Internal constants
        /// <summary>
        /// File name of the native library that GetApptLabCaseStatus is bound to; it is resolved
        /// through the normal Windows DLL search on the first call, and if it cannot be found that
        /// call throws.
        /// </summary>
        internal const string LCDMDLL = "LCMdll.dll";
        #endregion

        #region Private data
        private int m_appointmentId;
        private string m_patientName;
        private string m_phone;
        private DateTime m_date;
        private string m_providerId;
        private int m_patientId;
        private TimeSpan m_time;
        private bool m_labCaseAppt = false;
        private int m_newPatAddressId;
        /// <summary>
        /// Native entry point using stdcall and ANSI strings; the status text comes back through
        /// the ref string and the status code through the return value, which LabCase reads as 1 to
        /// 4.
        /// </summary>
        [DllImport(LCDMDLL, CharSet = CharSet.Ansi, EntryPoint = "GetApptLabCaseStatus", CallingConvention = CallingConvention.StdCall)]
        private static extern int GetApptLabCaseStatus(Int32 ApptId, ref string szStatusText);
        #endregion
        #region Constructors
        public ApptRecord()
            : base()
        { }

        /// <summary>
        /// Loads the row whose AppointmentId equals the given value; the base Load takes the key
        /// values as an object array.
        /// </summary>
        public ApptRecord(int appointmentId)
        {
            Load(new object[] { appointmentId });
        }
        #endregion

        #region Public properties
        [ColumnMapping("LabCaseAppt")]
        public bool LabCaseAppt
        {
            get { return m_labCaseAppt; }
            set
            {
                Dirty = true;
                m_labCaseAppt = value;
            }
        }

        /// <summary>
        /// AutoNumber marks this as the generated key; KeyValueChanged and Dirty are raised only on
        /// a real change, so assigning the same id again leaves the record clean.
        /// </summary>
        [ColumnMapping("AppointmentId"), AutoNumber]
        public int AppointmentId
        {
            get { return m_appointmentId; }
            set
            {
                if (m_appointmentId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_appointmentId = value;
                }
            }
        }
        [ColumnMapping("PatientName")]
        public string PatientName
        {
            get { return m_patientName; }
            set
            {
                if (m_patientName != value)
                {
                    Dirty = true;
                    m_patientName = value;
                }
            }
        }

        [ColumnMapping("Phone")]
        public string Phone
        {
            get { return m_phone; }
            set
            {
                if (m_phone != value)
                {
                    Dirty = true;
                    m_phone = value;
                }
            }
        }
        [ColumnMapping("Date")]
        public DateTime Date
        {
            get { return m_date; }
            set
            {
                Dirty = true;
                m_date = value;
            }
        }
        /// <summary>
        /// Joins the date and the time into one value. A Date that was never set is
        /// DateTime.MinValue (year 1). That value is moved forward 9998 years to year 9999, so
        /// DateTimeString can recognise it by the year. Any other date has Time added: a date of 3
        /// March at midnight with Time 10:30 gives 3 March 10:30.
        /// </summary>
        public DateTime ApptDate
        {
            get
            {
                if (m_date == DateTime.MinValue)
                    return m_date.AddYears(9998);

                return m_date.Add(m_time);
            }
            set
            {
                Date = value.Date;
                Time = value.TimeOfDay;
            }
        }

        [ColumnMapping("ProviderId")]
        public string ProviderId
        {
            get { return m_providerId; }
            set
            {
                Dirty = true;
                m_providerId = value;
            }
        }

        [ColumnMapping("PatientId")]
        public int PatientId
        {
            get { return m_patientId; }
            set
            {
                Dirty = true;
                m_patientId = value;
            }
        }
        [ColumnMapping("Time")]
        public TimeSpan Time
        {
            get { return m_time; }
            set
            {
                Dirty = true;
                m_time = value;
            }
        }
        
        [ColumnMapping("NewPatAddressId")]
        public int NewPatAddressId
        {
            get { return m_newPatAddressId; }
            set
            {
                Dirty = true;
                m_newPatAddressId = value;
            }

        }
        #endregion

        #region Public methods
        //Msg<report source="session">
        //Msg<summary>
        //  Get the lab case status for an appointment ID
        //</summary>
        //Msg<param name="ApptId">
        //  The long appointment ID. Note that this is a long; it's
        //  generally much easier to pass an int to this method. Since
        //  we already have the "ApptId" from the report, this will
        //  simply be the type to use.
        //</param>
        //Msg<param name="szStatusText">
        //  This will return the lab case status: NONE, SCHEDULED, RECEIVED,
        //  IN-HOUSE.
        //</param>
        //Msg<returns>
        //  An integer from 1 to 4.
        //  <blockquote>
        //    <b>1</b> = NONE<br/>
        //    <b>2</b> = SCHEDULED<br/>
        //    <b>3</b> = RECEIVED<br/>
        //    <b>4</b> = IN-HOUSE<br/>
        //  </blockquote>
        //</returns>
        //Msg</report>
        public static int GetLabCaseStatusForAppt(Int64 ApptId, ref string szStatusText)
        {
            // Convert.ToInt32 throws OverflowException when the Int64 id lies outside the Int32
            // range, so in that case the native call is never made; LabCase catches this as well
            // as failures of the native call.
            return GetApptLabCaseStatus(Convert.ToInt32(ApptId), ref szStatusText);
        }

        /// <summary>
        /// Pending-recall summary for this appointment's patient, always built in the
        /// first-recall-only form of LoadContinuingCare.
        /// </summary>
        public string ContinuingCare
        {
            get { return LoadContinuingCare(true); }
        }

        /// <summary>
        /// Short lab case code for the grid column. Status 1 (NONE) gives an empty string unless
        /// LabCaseAppt is set, in which case it gives "N". Statuses 2, 3 and 4 map to "S", "R" and
        /// "IH". Any other return value, or any exception from the id conversion or the native
        /// call, also gives an empty string.
        /// </summary>
        public string LabCase
        {
            get
            {
                int appStatus;
                try
                {
                    //This might throw an exception.
                    string szApptText = "";
                    appStatus = GetLabCaseStatusForAppt(AppointmentId, ref szApptText);
                    if ((appStatus == 1) && (!LabCaseAppt)) //NONE
                        return "";

                    switch (appStatus)
                    {
                        case 1: //NONE
                            return "N";
                        case 2: //SCHEDULED
                            return "S";
                        case 3: //RECEIVED
                            return "R";
                        case 4: //IN-HOUSE
                            return "IH";
                    }
                }
                catch (Exception e)
                {
                    // The exception is swallowed: its message is read but not used, and the getter
                    // falls through to the empty result.
                    string s = e.Message;
                }
                return "";
            }

        }
        
        
        public string DateTimeString
        {
            get 
            {
                // Year 9999 only comes from the MinValue case in ApptDate, so a record with no
                // Date prints the placeholder text. Otherwise the result is the long date, a comma
                // and the short time, both in the current culture's format.
                return ApptDate.Year == 9999 ? "<Unscheduled Appt>" :
                ApptDate.ToLongDateString() + ", " + ApptDate.ToShortTimeString();
            }
        }

        /// <summary>
        /// Builds text from the patient's pending recalls, taking each recall type name from
        /// RecallTypeRecord by recall id and patient id. In first-recall-only mode it returns one
        /// name, a space and a short date, and appends "+" when the patient has more than one
        /// pending recall. With no pending recalls it returns null.
        /// </summary>
        private string LoadContinuingCare(bool firstRecallOnly)
        {
            string s = null;
            EntityCollection pendRecs = RecallPendingRecord.GetPendingRecallsForPatient(m_patientId);

            DateTime earliestDueDate = DateTime.MinValue;
            int earliestRecallId = 0;
            int n = pendRecs.Count;
            if (n > 0)
            {
                // Seeds the chosen recall with the first entry, so the loop only replaces it with
                // an entry whose due date is earlier.
                earliestDueDate = ((RecallPendingRecord)pendRecs[0]).DueDate;
                earliestRecallId = ((RecallPendingRecord)pendRecs[0]).RecallId;
            }
            foreach (RecallPendingRecord prr in pendRecs)
            {
                if (firstRecallOnly)
                {
                    if (earliestDueDate > prr.DueDate)
                    {
                        earliestDueDate = prr.DueDate;
                        earliestRecallId = prr.RecallId;
                    }
                    continue;
                }
                // Full mode: each recall's name and due date are appended in the order of the
                // collection.
                RecallTypeRecord trr = new RecallTypeRecord(prr.RecallId, prr.PatientId);
                string s1 = trr.Name + " " + prr.DueDate.ToShortDateString();
                if (s == null)
                {
                    s = s1;
                }
                else
                {
                    s += s1;
                }
            }
            if (firstRecallOnly && n > 0)
            {
                RecallTypeRecord rtr = new RecallTypeRecord(earliestRecallId, m_patientId);
                // n counts every pending recall, not only the ones the loop examined, so the "+"
                // reports that further recalls exist.
                if (n > 1)
                {
                    s = rtr.Name + " " + earliestDueDate.ToShortDateString() + "+";
                }
                else
                {
                    s = rtr.Name + " " + earliestDueDate.ToShortDateString();
                }
            }
            return s;
        }

        /// <summary>
        /// Uses the LoadByPatientId filter declared on the class and binds patientId to its single
        /// placeholder; each call opens a new connection from a new Manager.
        /// </summary>
        public static EntityCollection GetAppointmentsForPatient(int patientId)
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ApptRecord), "LoadByPatientId", patientId);
        }

        //Msg<report source="action">
        //Msg<summary>
        //  Load an appointment for a new patient
        //</summary>
        //Msg<param name="newPatAddressId">
        //  The address ID for this record <br/>&#160;
        //  If the retrieved record does not already have its New Patient
        //  Data adressId, you can get the ID from the results of the
        //  Select Statement
        //  <blockquote>
        //    SELECT New_Pat_Address_Id from Appt_dat<br/>
        //    WHERE Appointment_Id = '@DataKey'
        //  </blockquote>
        //</param>
        //Msg</report>
        public static EntityCollection GetAppointmentForNewPatient(int newPatAddressId)
        {
            // Same pattern with the LoadByNewPatAddressID filter; it returns a collection because
            // the filter can match several rows.
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(ApptRecord), "LoadByNewPatAddressID", newPatAddressId);
        }
        #endregion

        #region IMetaDataCollection Members

        /// <summary>
        /// Only the grid metadata type gets an answer; any other EMetaDataType returns null. Each
        /// element names a property of this class by string, so renaming DateTimeString, ProviderId
        /// or LabCase breaks the matching column.
        /// </summary>
        public object QueryMetaData(EMetaDataType type)
        {
            object collRet = null;
            if (type == EMetaDataType.RallatoUtlraGrid)
            {
                DUGMetaData coll = new DUGMetaData();
                coll.Add(new DUGMetaDataElement("DateTimeString", "Appointment", EDefaultColumnState.eVisibleCell, 0, 225));
                coll.Add(new DUGMetaDataElement("ProviderId", "Prov", EDefaultColumnState.eVisibleCell, 1, 80));
                coll.Add(new DUGMetaDataElement("LabCase", "Lab Case", EDefaultColumnState.eVisibleCell, 4, 75));
                collRet = coll;
            }
            return collRet;
        }

        #endregion
    }
}
