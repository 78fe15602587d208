/*
 * Loads every patient record for one guarantor's family and wraps each one as a Patient, kept in
 * the order the records come back. Refresh reloads by the loading patient's guarantor id, or
 * failing that by the first member's, then raises a refreshed event. Clear drops both references
 * and raises a cleared event only when asked.
 */
using System.Collections;


using Rallato.Persist;
using Rallato.Persist.Core;

using Rallato.PORep;

using Rallato.PORep.FamilyFile;


namespace Rallato.POAssist.POACollection
{
	/// <summary>
	/// Holds the patients of a family.
	/// </summary>
	public class Family: IPOAssist
	{
		#region Private Member Variables

		private Patient m_loader = null;

		
		private ArrayList m_familyArray = null;

		#endregion
		#region Constructors
		/// <summary>
		/// Builds an instance of POAssist Family object. Loads a family of po objects, not only
		/// the specific objects
		/// </summary>
		/// <param name="guarantorId"></param>
		public Family(int guarantorId)
		{

			LoadFamily(guarantorId);
		}

		/// <summary>
		/// Remembers the loading patient so that Refresh can reload by its current guarantor id.
		/// </summary>
		internal Family(Patient loader)
		{
			m_loader = loader;
			LoadFamily(loader.GuarantorId);

		}

		#endregion

		public Patient[] Members
		{
			get
			{
				if (m_familyArray != null)
				{
					// Each call builds a new array, so changing the array does not alter the
					// family list; after Clear this returns null.
					return (Patient[])m_familyArray.ToArray(typeof(Patient));
				}

				return null;


			}
		}

		#region Private Methods
		private void LoadFamily(int guarantorId)
		{

			EntityCollection records = PatientRecord.LoadFamily(guarantorId);

			// A fresh list replaces the old one, so reloading never duplicates members.
			m_familyArray  = new ArrayList();

			foreach (PatientRecord record in records)
			{
				m_familyArray.Add(new Patient(record));
			}
		}
		#endregion
		#region IPOAssist Members

		public event InfoChanged InfoChangedEvent;

		public void OnInfoChanged(POAEventArgs e)
		{
			if (InfoChangedEvent != null)
			{
				InfoChangedEvent(this, e);
			}
		}

		public void Clear(bool FireClearEvent)
		{
			// Should reset the pointers to everything
			m_loader = null;
			m_familyArray = null;
			
			if (FireClearEvent) 
			{
				this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		public void Refresh()
		{
			if (m_loader != null) 
			{
				LoadFamily(m_loader.GuarantorId);
			} 
			else if (m_familyArray != null && m_familyArray.Count > 0)
			{
				LoadFamily(((Patient) (m_familyArray[0])).GuarantorId);
			}

			// call our own event raiser
			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));

		}

		public event CancelablePOAssistEventHandler InfoChangingEvent;

		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if (InfoChangingEvent != null)
			{
				InfoChangingEvent(this, e);
			}
		}

		#endregion
	}
}
