/*
 * Caches an insurance estimator and a procedure-group estimator for one patient, and drops them
 * when the filter, the patient's progress items or a caller asks. The nested EstimateFilter holds
 * a case id and a plan-maximum option. Changing the option through the filter calls Refresh, which
 * clears both estimators and raises ObjectRefreshed to subscribers. The InsuranceEstimator
 * property builds the estimator on first use, recalculates it on later reads, and hooks the
 * progress items' change event once. ProcedureGroupEstimator rebuilds its cached result only when
 * the requested case or option differs from the filter.
 */
using Rallato.POAssist.Progress;
using Rallato.Guestimate;
using System;

namespace Rallato.POAssist.Estimate
{
	/// <summary>
	/// Estimator POAssist object caches and eases the management of 
	/// insurance and procedure group estimation based on a Guestimate
	/// object.
	/// </summary>
	public class Estimator : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{ 
		/// <summary>
		/// Holds the values LoadE reads, and keeps its owning Estimator so that option changes can
		/// refresh it.
		/// </summary>
		public class EstimateFilter
		{
			Estimator m_estimator =  null;
			private int m_caseId = 0;
			private GuesEnums.GuestimateOptions m_gOption = GuesEnums.GuestimateOptions.usePlanMaximums;

			internal EstimateFilter(Estimator estimator)
			{
				m_estimator = estimator;
			}

			public int CaseId
			{
				get
				{
					return m_caseId;
				}
				// Setting only the case id calls no Refresh, so the cached ProcGroupEstimator is
				// kept; the next InsuranceEstimator read recalculates with the new id.
				set
				{
					if (m_caseId != value)
					{
						m_caseId = value;
					}
				}
			}

			public GuesEnums.GuestimateOptions GuestimateOption														
			{
				get
				{
					return m_gOption;
				}
				set
				{
					if (value != m_gOption)
					{
						m_gOption = value;
						m_estimator.Refresh();
					}
				}
			}
    
			/// <summary>
			/// Sets both values together and refreshes at most once, and only when either value
			/// changed.
			/// </summary>
			public void SetFilterVars(int caseId, GuesEnums.GuestimateOptions option)												
			{
				if (caseId != CaseId || option != GuestimateOption)
				{
					m_caseId = caseId;
					m_gOption = option;
					m_estimator.Refresh();
				}
			}
		}

		private InsuranceEstimator m_insEstimator = null;
		private ProcGroupEstimator m_procGroupEstimator = null;
		public Patient m_patient;
		private bool m_progressEventHooked=false;
		private EstimateFilter m_filter = null;

		public EstimateFilter Filter
		{
			get
			{
				return m_filter;
			}
		}

		internal Estimator(Patient patient)
		{
			m_filter = new EstimateFilter(this);
			m_patient = patient;
		}


		#region Private Methods
		/// <summary>
		/// The first call creates the insurance estimator from the patient id and the filter; later
		/// calls recalculate the existing one with the current filter, so every InsuranceEstimator
		/// read does this work.
		/// </summary>
		private void LoadE()
		{
			if (m_insEstimator == null)
				m_insEstimator = new InsuranceEstimator(null, m_patient.PatientId, m_filter.CaseId, m_filter.GuestimateOption);
			else
			{
				m_insEstimator.RecalculateEstimates(Filter.CaseId, Filter.GuestimateOption);
			}

			// The flag keeps the handler attached once however often LoadE runs, and ClearE resets
			// it so the next load hooks it again.
			if (!m_progressEventHooked)
			{
				m_progressEventHooked = true;
				m_patient.Progress.Items.InfoChangedEvent+=new InfoChanged(Items_InfoChangedEvent);
			}
		}

		/// <summary>
		/// Detaches the progress handler and drops both estimators, so the next access rebuilds
		/// from the current filter; it raises no event itself.
		/// </summary>
		private void ClearE()
		{
			//clean up events
			if(m_progressEventHooked)
			{
				m_progressEventHooked = false;
				// Removing a new delegate works because delegates to the same method on the same
				// instance compare equal.
				m_patient.Progress.Items.InfoChangedEvent-=new InfoChanged(Items_InfoChangedEvent);
			}
			m_insEstimator = null;
			m_procGroupEstimator = null;
					
		}
		#endregion Private Methods

		#region Exported Estimator Methods

		public InsuranceEstimator InsuranceEstimator
		{
			get
			{
				LoadE();
				return m_insEstimator;
			}
		}


		public InsuranceBenefits PatientPrimaryInsuranceBenifits
		{
			get
			{
				return InsuranceEstimator.PatientPrimInsBenefits;
			}
		}

		public InsuranceBenefits PatientSecondaryInsuranceBenifits
		{
			get
			{
				return InsuranceEstimator.PatientSecondaryInsBenefits;
			}
		}

		/// <summary>
		/// Example: the filter holds case 7 with usePlanMaximums, and the call is (7, false).
		/// lastOption is true, so the option becomes noPlanMaximums, which calls Refresh and raises
		/// ObjectRefreshed. A new estimator is then built from a freshly loaded InsuranceEstimator.
		/// </summary>
		public ProcGroupEstimator ProcedureGroupEstimator(int caseId, bool usePlanMaximums)
		{
			// Maps the filter's option to the usePlanMaximums shape: noPlanMaximums gives false,
			// any other value gives true.
			bool lastOption;
			
			if(m_filter.GuestimateOption == GuesEnums.GuestimateOptions.noPlanMaximums)
			{
				lastOption = false;
			}
			else
			{
				lastOption = true;
			}

			if  (m_procGroupEstimator == null || (Filter.CaseId != caseId || usePlanMaximums!=lastOption))
			{
				// The case id is stored first without a refresh; the option setter below refreshes
				// only if the option changed, and the InsuranceEstimator read then loads or
				// recalculates with both values.
				Filter.CaseId = caseId;
				if(!usePlanMaximums)
					Filter.GuestimateOption = GuesEnums.GuestimateOptions.noPlanMaximums;
				else
					Filter.GuestimateOption = GuesEnums.GuestimateOptions.usePlanMaximums;
				m_procGroupEstimator = new ProcGroupEstimator(InsuranceEstimator); 	


			}

			
			return m_procGroupEstimator;

		}		

		#endregion
		#region IPOAssist implmentation						
		public void Clear(bool FireClearEvent)
		{
			ClearE();
			if (FireClearEvent)
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		public void Refresh()
		{
			ClearE();
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
		#endregion

		#region IPOAssistInfoChanged implmentation						
		InfoChanged m_InfoChanged;
		public event InfoChanged InfoChangedEvent
		{
			// Synchronized locks on this instance while a handler is added or removed.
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
			if (m_InfoChanged != null)
				m_InfoChanged(this, e);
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

		#region Other methods

		/// <summary>
		/// An empty modified list, or any ProcedureContainer in it, clears and raises
		/// ObjectRefreshed. Refreshed, cleared and selection notices are ignored. Any other reason
		/// clears with no event.
		/// </summary>
		private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			switch(e.Reason)
			{
				//If fiew procedures are about to be added or deleted, 
				//clear out estimator
				case EInfoChangedReason.SpecificDataModified:
					if(e.ModifiedObjects.Length==0)
					{
						ClearE();
						OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
					}
					foreach (object o in e.ModifiedObjects)
					{
						if (o is Rallato.POAssist.Progress.Items.ProcedureContainer)
						{
							ClearE();
							OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
							// Returning after the first container means the refresh is raised only
							// once for each notification.
							return;
						}
					}
					break;

				case EInfoChangedReason.ObjectRefreshed:
				case EInfoChangedReason.ObjectCleared:
				case EInfoChangedReason.NewObjectSelected:
					break;
				
				default:
					//Not my problem
					ClearE();
					break;
			}
		}
		#endregion
	}
}
