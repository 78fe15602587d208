/*
 * Maps one row of Appt_dat to an appointment object whose setters flag it dirty for the
 * persistence base class, and derives display text from it: DateTimeString from the stored date
 * and time, LabCase from a native status code, and ContinuingCare from the patient's pending
 * recalls. QueryMetaData offers three of these as grid columns, and GetAppointmentsForPatient
 * loads a patient's rows through the LoadByPatientId filter declared on the class.
 */
using System;
using System.Runtime.InteropServices;
using Rallato.Persist;
namespace Rallato.PORep
{
	[Rallato.Persist.TableMapping("Appt_dat")]
	[Rallato.Persist.DefineFilter("LoadByPatientId", "PatientId = ?", "@patId" )]
	public class ApptRecord : Rallato.Persist.Persistent, IMetaDataCollection
	{
		internal const string LCDMDLL = "LCMdll.dll";
		/// <summary>
		/// Native stdcall entry point in LCMdll.dll; LabCase maps its int return code to letters.
		/// </summary>
		[DllImport(LCDMDLL, CallingConvention=CallingConvention.StdCall)]
		private static extern int	GetApptLabCaseStatus(long  ApptId, ref string szStatusText);
		public ApptRecord()
		{
		}
		public ApptRecord(int appointmentId)
		{
			this.Load(appointmentId);
		}
		private int m_appointmentId;
		private DateTime m_date;
		private string		m_providerId;
		private int		m_patientId;
		private TimeSpan	m_time;
		private bool	m_labCaseAppt;

		[Rallato.Persist.ColumnMapping("LabCaseAppt")]
		public bool LabCaseAppt
		{
			get
			{
				return m_labCaseAppt;
			}
			set
			{
				base.Dirty = true;
				m_labCaseAppt = value;
			}
		}

		[Rallato.Persist.ColumnMapping("AppointmentId")]
		[Rallato.Persist.AutoNumber()]
		public int AppointmentId
		{
			get
			{
				return m_appointmentId;
			}
			set
			{
				// Only a real change to the key sets KeyValueChanged and Dirty, so assigning the
				// same id again leaves the record untouched; the other setters mark Dirty on every
				// assignment.
				if (m_appointmentId != value)
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_appointmentId = value;
				}
			}
		}

		[Rallato.Persist.ColumnMapping("Date")]
		public DateTime Date
		{
			get
			{
				return m_date;
			}
			set
			{
				base.Dirty = true;
				m_date = value;
			}
		}
		
		public DateTime  ApptDate
		{
			get 
			{
				// An unset date is DateTime.MinValue, year 1; adding 9998 years gives a date in
				// year 9999, which DateTimeString shows as unscheduled, and the stored time is
				// ignored in that case.
				if (m_date == DateTime.MinValue)
				{
					return m_date.AddYears(9998);
				}
				return m_date.Add(m_time);
			}
			// Date keeps only the day from the value, and Time gets its time of day.
			set
			{
				Date = value.Date;
				Time = value.TimeOfDay;
			}
		}
		[Rallato.Persist.ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get
			{
				return m_providerId;
			}
			set
			{
				base.Dirty = true;
				m_providerId = value;
			}
		}

		[Rallato.Persist.ColumnMapping("PatientId")]
		public int PatientId
		{
			get
			{
				return m_patientId;
			}
			set
			{
				base.Dirty = true;
				m_patientId = value;
			}
		}

		[Rallato.Persist.ColumnMapping("Time")]
		public TimeSpan Time
		{
			get
			{
				return m_time;
			}
			set
			{
				base.Dirty = true;
				m_time = value;
			}
		}

		public static int GetLabCaseStatusForAppt(long ApptId, ref string szStatusText)
		{
			int ret=GetApptLabCaseStatus(ApptId, ref szStatusText);
			return ret;
		}

		public string ContinuingCare
		{
			get
			{
				
				// Always passes true, so the result is one recall name and date, with a trailing
				// plus when more recalls are pending, or null when none are.
				return LoadContinuingCare(true);
			}
		}

		public string	LabCase
		{
			get
			{
				string	szLabCase="";
				try
				{
					int rc = GetLabCaseStatusForAppt(AppointmentId, ref szLabCase);
					// Code 1 on an appointment not flagged as a lab-case appointment gives an
					// empty string instead of N.
					if ((rc == 1)&&(!LabCaseAppt))
					{
						return "";
					}

					// Codes 1 to 4 become N, S, R and IH; any other code gives an empty string.
					switch (rc)
					{
						case 1: // LC_NONE
							return("N");
						case 2: // LC_SEND
							return("S");
						case 3: // LC_RECV
							return("R");
						case 4: // LC_INHOUSE
							return("IH");
						default:
							return "";
					}
				}
				catch( Exception exc )
				{
					string szMessage=exc.Message;
				}	
				// Reached only when the call throws, since every switch branch returns; it then
				// yields whatever text szLabCase holds.
				return	szLabCase;
			}
		}
		public string DateTimeString
		{
			get
			{
				string ret;
				if( ApptDate.Year == 9999 )
					ret = "<Unscheduled Appt>";
				else
					ret = ApptDate.ToLongDateString() + ", " + ApptDate.ToShortTimeString();
				return ret;
			}
		}

		string LoadContinuingCare(bool firstRecallOnly)
		{
			string result = null;
			EntityCollection recalls = RecallPendingRecord.GetPendingRecallsForPatient(m_patientId);
			DateTime earliest = DateTime.MinValue;
			int recallId = 0;
			int initialCount = recalls.Count;
			if (initialCount > 0)
			{
				// Seeding from the first element keeps MinValue from winning the later-than test,
				// and with a strict greater-than the first of equal due dates stays chosen.
				earliest = ((RecallPendingRecord)recalls[0]).DueDate;
				recallId = ((RecallPendingRecord)recalls[0]).RecallId;
			}
			foreach (RecallPendingRecord rec in recalls)
			{
				if (firstRecallOnly)
				{
					if (earliest > rec.DueDate)
					{
						earliest = rec.DueDate;
						recallId = rec.RecallId;
						// Keeps scanning so the earliest recall of all is kept.
					}
				}
				else
				{
					var recallType = new RecallTypeRecord(rec.RecallId, rec.PatientId);
					string entry = recallType.Name + " " + rec.DueDate.ToShortDateString();
					if (result == null)
						result = entry;
					else
						result += entry;
				}

			}
			if (firstRecallOnly && initialCount > 0)
			{
				// Runs only when at least one recall is pending.
				RecallTypeRecord recallType = new RecallTypeRecord(recallId, m_patientId);
				// Example: three pending recalls give the type name of the earliest, its short
				// date and a plus sign; one recall gives no plus sign.
				if (initialCount > 1)
				{
					result = recallType.Name + " " + earliest.ToShortDateString() + "+";
				}
				else
				{
					result = recallType.Name + " " + earliest.ToShortDateString();
				}
			}
			return result;
		}

		public static EntityCollection GetAppointmentsForPatient(int patientId)
		{
			Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Persist.Core.Connection conn = manager.CreateConnection();

			EntityCollection apptList = conn.GetEntities(typeof(ApptRecord), "LoadByPatientId", patientId);

			return apptList;
		}

		#region IMetaDataCollection Members

		public object QueryMetaData(EMetaDataType type)
		{
			object ret = null;
			if(type == EMetaDataType.RallatoUtlraGrid )
			{
				DUGMetaData oRet = new DUGMetaData();
				// The fourth argument becomes OriginX, so Sort orders these columns 0, 1, 4; the
				// first argument names a property of this class and the last is the width.
				oRet.Add( new DUGMetaDataElement("DateTimeString", "Appointment", EDefaultColumnState.Required, 0, 225) );
				oRet.Add( new DUGMetaDataElement("ProviderId", "Prov", EDefaultColumnState.Required, 1, 80)  );
				oRet.Add( new DUGMetaDataElement("LabCase", "Lab Case", EDefaultColumnState.Required, 4, 75)  );
				ret = oRet;
			}
			return ret;
		}
		#endregion
	}
}
