using System;
using System.Collections;

using Rallato.PORep;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// Filters a patient's progress items by kind and chart status, date range, providers and
	/// teeth. Each change of the filter, and each change of the items, raises FilterModifiedEvent.
	/// Owns the MouthFilter that paints the filtered procedures.
	/// </summary>
	public class ProgressFilter
	{
		#region Private data
		private ProgressItems m_items = null;
		private MouthFilter m_mouthFilter = null;
		private DateTime m_fromDate = DateTime.MinValue;
		private DateTime m_toDate = DateTime.MaxValue;
		private bool m_viewTreatmentPlan = true;
		private bool m_viewExistingWork = true;
		private bool m_viewConditions = true;
		private bool m_viewCompletedWork = true;
		private bool m_viewProgressNotes = true;
		private bool m_viewExams = true;
		private bool m_viewClinicalNotes = true;
		private Provider[] m_viewProviders = null;
		private ERallatoToothNumber[] m_viewBySelectedTeeth = null;
		private EViewInvalidCondition m_viewInvalidCondition = EViewInvalidCondition.DoNotView;
		#endregion

		public event FilterModified FilterModifiedEvent;

		public ProgressFilter(ProgressItems items)
		{
			m_items = items;
			m_items.InfoChangedEvent += new InfoChanged(Items_InfoChangedEvent);
		}

		#region Public properties
		public Patient Patient
		{
			get { return m_items.PatientProgress.Patient; }
		}

		public Dentition Dentition
		{
			get { return m_items.PatientProgress.Dentition; }
		}

		public MouthFilter MouthFilter
		{
			get
			{
				if (m_mouthFilter == null)
					m_mouthFilter = new MouthFilter(this);
				return m_mouthFilter;
			}
		}

		/// <summary>
		/// The items the filter passes, in the order of the progress items.
		/// </summary>
		public IProgressItemContainer[] FilteredData
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (IProgressItemContainer item in m_items.All)
				{
					if (Passes(item))
						list.Add(item);
				}
				return (IProgressItemContainer[])list.ToArray(typeof(IProgressItemContainer));
			}
		}

		/// <summary>
		/// First day shown; MinValue for no limit.
		/// </summary>
		public DateTime FromDate
		{
			get { return m_fromDate; }
			set { m_fromDate = value; Modified(); }
		}

		/// <summary>
		/// Last day shown, included; MaxValue for no limit.
		/// </summary>
		public DateTime ToDate
		{
			get { return m_toDate; }
			set { m_toDate = value; Modified(); }
		}

		public bool ViewTreatementPlan
		{
			get { return m_viewTreatmentPlan; }
			set { m_viewTreatmentPlan = value; Modified(); }
		}

		public bool ViewExistingWork
		{
			get { return m_viewExistingWork; }
			set { m_viewExistingWork = value; Modified(); }
		}

		/// <summary>
		/// Diagnosis codes charted as procedures.
		/// </summary>
		public bool ViewConditions
		{
			get { return m_viewConditions; }
			set { m_viewConditions = value; Modified(); }
		}

		public bool ViewCompletedWork
		{
			get { return m_viewCompletedWork; }
			set { m_viewCompletedWork = value; Modified(); }
		}

		public bool ViewProgressNotes
		{
			get { return m_viewProgressNotes; }
			set { m_viewProgressNotes = value; Modified(); }
		}

		public bool ViewExams
		{
			get { return m_viewExams; }
			set { m_viewExams = value; Modified(); }
		}

		public bool ViewClinicalNotes
		{
			get { return m_viewClinicalNotes; }
			set { m_viewClinicalNotes = value; Modified(); }
		}

		/// <summary>
		/// Only the items of these providers; null for every provider.
		/// </summary>
		public Provider[] ViewProviders
		{
			get { return m_viewProviders; }
			set { m_viewProviders = value; Modified(); }
		}

		/// <summary>
		/// Only the procedures on these teeth; null for every tooth.
		/// </summary>
		public ERallatoToothNumber[] ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth; }
			set { m_viewBySelectedTeeth = value; Modified(); }
		}

		/// <summary>
		/// Whether invalidated procedures show, and with which other work.
		/// </summary>
		public EViewInvalidCondition ViewInvalidCondition
		{
			get { return m_viewInvalidCondition; }
			set { m_viewInvalidCondition = value; Modified(); }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows everything.
		/// </summary>
		public void ClearFilter()
		{
			SetAll(true);
		}

		/// <summary>
		/// What the chart paints: procedures of every status and date, no notes or exams.
		/// </summary>
		public void SetToDefaultChartingState()
		{
			SetAll(true);
			m_viewProgressNotes = false;
			m_viewExams = false;
			m_viewClinicalNotes = false;
			Modified();
		}
		#endregion

		#region Private methods
		private void SetAll(bool view)
		{
			m_fromDate = DateTime.MinValue;
			m_toDate = DateTime.MaxValue;
			m_viewTreatmentPlan = m_viewExistingWork = m_viewConditions = m_viewCompletedWork = view;
			m_viewProgressNotes = m_viewExams = m_viewClinicalNotes = view;
			m_viewProviders = null;
			m_viewBySelectedTeeth = null;
			m_viewInvalidCondition = EViewInvalidCondition.DoNotView;
			Modified();
		}

		protected void Modified()
		{
			OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		private void OnFilterModified(POAEventArgs e)
		{
			if (FilterModifiedEvent != null)
				FilterModifiedEvent(this, e);
		}

		private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			OnFilterModified(e);
		}

		protected virtual bool Passes(IProgressItemContainer item)
		{
			if (item.Date.Date < m_fromDate.Date || (m_toDate != DateTime.MaxValue && item.Date.Date > m_toDate.Date))
				return false;
			if (m_viewProviders != null && m_viewProviders.Length > 0 && !IsViewedProvider(item.ProviderId))
				return false;
			ProcedureContainer pc = item as ProcedureContainer;
			// Only procedures on the selected teeth; notes and exams name no tooth.
			if (m_viewBySelectedTeeth != null && (pc == null || !IsOnSelectedTeeth(pc)))
				return false;
			if (item is ClinicalNoteContainer)
				return m_viewClinicalNotes;
			if (item is PerioExamContainer)
				return m_viewExams;
			if (pc == null)
				return m_viewProgressNotes;
			if (pc.IsInvalidated)
			{
				if (m_viewInvalidCondition == EViewInvalidCondition.ViewWithExistingWork)
					return m_viewExistingWork;
				if (m_viewInvalidCondition == EViewInvalidCondition.ViewWithConditions)
					return m_viewConditions;
				return false;
			}
			if (pc.ProcedureCode.DiagnosisCode != 0)
				return m_viewConditions;
			if (pc.IsTreatementPlanned)
				return m_viewTreatmentPlan;
			if (pc.ChartStatus == EChartStatus.Existing || pc.ChartStatus == EChartStatus.ExistingOther)
				return m_viewExistingWork;
			if (pc.ChartStatus == EChartStatus.Completed)
				return m_viewCompletedWork;
			return true;
		}

		private bool IsViewedProvider(string providerId)
		{
			foreach (Provider provider in m_viewProviders)
			{
				if (provider.ProviderId == providerId)
					return true;
			}
			return false;
		}

		private bool IsOnSelectedTeeth(ProcedureContainer pc)
		{
			foreach (ERallatoToothNumber tooth in pc.AffectedTeeth)
			{
				if (Array.IndexOf(m_viewBySelectedTeeth, tooth) >= 0)
					return true;
			}
			return false;
		}
		#endregion
	}
}
