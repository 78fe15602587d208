/*
 * Exposes practice details and settings from several sources. Address and fiscal month come from a
 * PracticeRecord built on first access. Several options are read from application settings on
 * every access, and the business region is taken from the machine's current region. A month-end
 * close date is fetched once and cached. Clear and Refresh reset both cached values so the next
 * read fetches them again.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;

using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Practice;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;

namespace Rallato.POAssist
{
	/// <summary>
	/// POAssist object for practice related information
	/// </summary>
	public class Practice : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{
		/// <summary>
		/// Built lazily by the first address or fiscal property read and shared by all of them
		/// until Clear or Refresh sets it back to null.
		/// </summary>
		PracticeRecord m_practice = null; 
		/// <summary>
		/// MinValue means the date has not been fetched yet.
		/// </summary>
		System.DateTime m_lastMonthEndCloseout=System.DateTime.MinValue;

		internal Practice()
		{

		}
	
		#region Public Properties
		public string Title
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.Title;
			}
		}

		public string Street
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.Street;
			}
		}

		public string Street2
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.Street2;
			}
		}

		public string City
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.City;
			}
		}

		public string State
		{
            get
            {
                if (m_practice == null)
                    m_practice = new PracticeRecord();
                return m_practice.State;
            }
		}

		public string ZipCode
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.Zip;
			}
		}

		public System.Int16 FiscalMonth
		{
			get
			{
				if (m_practice == null)
					m_practice = new PracticeRecord();
				return m_practice.FiscalMonth;
			}
		}

        /// <summary>
        /// True only when the setting is exactly "1"; a missing setting defaults to "0" and so
        /// gives false.
        /// </summary>
        public bool AutoPrepayAllocationEnabled
        {
            get
            {
                if (RegFuncs.GetInfString("LEDGER", "ML_PrePayEnabled", "0") == "1")
                    return true;
                return false;
            }
        }
        public string GetDefaultPrepayProviderId
        {
            get
            {
                // A missing setting yields an empty string.
                return RegFuncs.GetInfString("LEDGER", "ML_PrePayProvider", string.Empty);
            }

        }

		public EToothNumberingSystem ToothNumberingSystem
		{
			get
			{
				// Stored as an int and cast to the enum; a missing setting gives 0.
				return (EToothNumberingSystem)RegFuncs.GetAppSettingsInt(
                    "General", "IntlToothNum", 0);
			}
			set
			{
                // Written straight to the settings, with no cached copy to reset and no change
                // event raised.
                RegFuncs.WriteAppSettings(
                    "General", "IntlToothNum", (int) value); 
			}
		}

		public EBusinessRuleRegion BusinessRegion
		{
			get
			{
				// Read from the current region on each call and never cached: CAN gives Canada,
				// AUS gives Australia, and every other region gives USA.
				if(RegionInfo.CurrentRegion.ThreeLetterISORegionName == "CAN")
				{
					return EBusinessRuleRegion.Canada;
				}
				else if(RegionInfo.CurrentRegion.ThreeLetterISORegionName == "AUS")
				{
					return EBusinessRuleRegion.Australia;
				}
				else
				{
					return EBusinessRuleRegion.USA;
				}
			}
		}

		public System.DateTime LastMonthEndCloseoutDate
		{
			get
			{
				// If the lookup itself returns MinValue, this check passes again and each read
				// repeats the lookup.
				if(m_lastMonthEndCloseout==System.DateTime.MinValue)
				{
					m_lastMonthEndCloseout = Rallato.Shared.Legacy.
                        LegacyFuncs.LastMonthEndCloseDate();
				}

				return m_lastMonthEndCloseout;
			}
		}
		#endregion

		#region IPOAssistInfoChanged implmentation

		InfoChanged m_InfoChanged;
		public event InfoChanged InfoChangedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_InfoChanged += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_InfoChanged -= value;
			}
		}

		public void OnInfoChanged(POAEventArgs e)
		{
			// The sender passed is null rather than this object, unlike in OnInfoChanging.
			if (m_InfoChanged != null)
				m_InfoChanged(null, e);
		}

		#endregion

		#region IPOAssist implmentation
		/// <summary>
		/// Resets both cached values; the event is raised only when asked for.
		/// </summary>
		public void Clear(bool FireClearEvent)
		{
			m_practice = null;
			m_lastMonthEndCloseout = System.DateTime.MinValue;

			if (FireClearEvent)
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		/// <summary>
		/// Does the same reset as Clear but always raises ObjectRefreshed.
		/// </summary>
		public void Refresh()
		{
			m_practice = null;
			m_lastMonthEndCloseout = System.DateTime.MinValue;
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
		#endregion
		#region IPOAssistInfoChanging Members
		CancelablePOAssistEventHandler m_InfoChanging;
		public event CancelablePOAssistEventHandler InfoChangingEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_InfoChanging += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_InfoChanging -= value;
			}
		}

		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if (m_InfoChanging != null)
				m_InfoChanging(this, e);
		}
		#endregion
	}
}
