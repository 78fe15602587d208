using System;
using System.Collections;

using Rallato.Persist;
using Rallato.PORep.Progress;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// A patient's progress: the procedures, clinical notes and perio exams stored for the
	/// patient, loaded on first use, with change events that may be suspended.
	/// </summary>
	public class ProgressItems : IPOSuspendEnabled
	{
		#region Private data
		private PatientProgress m_patientProgress = null;
		/// <summary>
		/// Null until loaded; Clear and Select set it back to null.
		/// </summary>
		private ArrayList m_items = null;
		private POEventSuspender m_suspender = null;
		#endregion

		public ProgressItems(PatientProgress patientProgress)
		{
			m_patientProgress = patientProgress;
			m_suspender = new POEventSuspender(this);
		}

		#region Public properties
		public PatientProgress PatientProgress
		{
			get { return m_patientProgress; }
		}

		/// <summary>
		/// Every item, procedures first, then clinical notes, then perio exams.
		/// </summary>
		public IProgressItemContainer[] All
		{
			get { return (IProgressItemContainer[])Items.ToArray(typeof(IProgressItemContainer)); }
		}

		public ProcedureContainer[] Procedures
		{
			get { return (ProcedureContainer[])OfType(typeof(ProcedureContainer)).ToArray(typeof(ProcedureContainer)); }
		}

		public ClinicalNoteContainer[] ClinicalNotes
		{
			get { return (ClinicalNoteContainer[])OfType(typeof(ClinicalNoteContainer)).ToArray(typeof(ClinicalNoteContainer)); }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Adds an item already stored and tells the listeners.
		/// </summary>
		public void Add(IProgressItemContainer item)
		{
			Items.Add(item);
			POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
			e.ModifiedObjects = new object[] { item };
			OnInfoChanged(e);
		}

		/// <summary>
		/// Removes an item and tells the listeners.
		/// </summary>
		public void Remove(IProgressItemContainer item)
		{
			Items.Remove(item);
			POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
			e.ModifiedObjects = new object[] { item };
			OnInfoChanged(e);
		}

		public void Clear(bool FireClearEvent)
		{
			m_items = null;
			if (FireClearEvent)
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		/// <summary>
		/// Called when the patient changed: the items load again on next use.
		/// </summary>
		public void Select()
		{
			m_items = null;
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
		}

		public void Refresh()
		{
			m_items = null;
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		public void SuspendEvents()
		{
			m_suspender.SuspendEvents();
		}

		public void ResumeEvents()
		{
			m_suspender.ResumeEvents();
		}
		#endregion

		#region IPOAssistInfoChanged Members
		public event InfoChanged InfoChangedEvent;

		/// <summary>
		/// Fires the event, or caches it while events are suspended.
		/// </summary>
		public void OnInfoChanged(POAEventArgs e)
		{
			if (m_suspender.IsSupsended)
			{
				m_suspender.CacheEvent(e);
				return;
			}
			if (InfoChangedEvent != null)
				InfoChangedEvent(this, e);
		}
		#endregion

		#region Private methods
		private ArrayList Items
		{
			get
			{
				if (m_items == null)
					m_items = Load();
				return m_items;
			}
		}

		private ArrayList Load()
		{
			ArrayList items = new ArrayList();
			int patientId = m_patientProgress.Patient.PatientId;
			if (patientId == 0)
				return items;
			foreach (ProcedureRecord rec in ProcedureRecord.LoadByPatient(patientId))
				items.Add(new ProcedureContainer(rec));
			foreach (ClinicalNoteRecord rec in ClinicalNoteRecord.LoadAllForPatient(patientId))
				items.Add(new ClinicalNoteContainer(rec));
			foreach (PerioRecord rec in PerioRecord.LoadAllForPatient(patientId))
				items.Add(new PerioExamContainer(rec));
			return items;
		}

		private ArrayList OfType(Type type)
		{
			ArrayList list = new ArrayList();
			foreach (object o in Items)
			{
				if (type.IsInstanceOfType(o))
					list.Add(o);
			}
			return list;
		}
		#endregion
	}
}
