using System;

using M = Rallato.PORep;
using Rallato.Persist;


namespace Rallato.POAssist
{
	#region Provider definition
	/// -----------------------------------------------------------------------
	/// <summary>
	/// A POAssist "wrapper" for the <see cref="M.Practice.ProviderRecord"/> buseness obj.
	/// </summary>
	/// -----------------------------------------------------------------------
	public class Provider: IPOAssist 
    {
		/// <summary>
		/// <ALL> place holder for providers
		/// </summary>
		public const string ALL_PLACE_HOLDER = "<ALL>";
	
		/// <summary>
		/// Ctro used when consumers want to use a new provider object
		/// </summary>
		public Provider() : base() 
		{
			// A blank record, so the getters have a record to read before any select.
			m_providerRecord = new M.Practice.ProviderRecord();
		}

		/// <summary>
		/// Ctor used when consumers need to base all data within POAssist off the provider with the given id
		/// </summary>
		/// <param name="providerId"></param>
		public Provider(string providerId) 
		{
			m_providerRecord = new M.Practice.ProviderRecord( providerId );
		}

		/// <summary>
		/// Ctor used when consumers need to base all data within POAssist off the data in the referenced record
		/// </summary>
		/// <param name="spRecord"></param>
		public Provider(M.Practice.ProviderRecord spRecord) 
		{
			m_providerRecord = spRecord;
		}

		#region Properties 

		/// <summary>
		/// The provider id - an externally visible id that can be used to store the provider
		/// </summary>
		public string ProviderId
		{
			get
			{ 
				return m_providerRecord.ProviderId; 
			}
			set
			{ 
				m_providerRecord.ProviderId = value; 
			}
		}
		
		/// <summary>
		/// The provider type
		/// </summary>
		public M.EProviderType Type
		{
			get { return m_providerRecord.ProviderType ; } 
		}

		/// <summary>
		/// The first name of this provider
		/// </summary>
		public string FirstName
		{
			get { return m_providerRecord.First ; } 
		}

		/// <summary>
		/// The Middle name of this provider
		/// </summary>
		public string MiddleName
		{
			get { return m_providerRecord.Initial ; } 
		}
		
		/// <summary>
		/// The last name of this provider
		/// </summary>
		public string LastName
		{
			get { return m_providerRecord.Last ; } 
		}

		/// <summary>
		/// The title for this provider
		/// </summary>
		public string Title
		{
			get { return m_providerRecord.Title ; } 
		}

		/// <summary>
		/// Name of this provider in the form FIRST [Middle] LAST
		/// </summary>
		public string Name_FLM
		{
			get { return m_providerRecord.Name_FML ; } 
		}

		/// <summary>
		/// Name of this provider in the form LAST , FIRST [Middle]
		/// </summary>
		public string Name_LFM
		{
			get { return m_providerRecord.Name_LFM ; } 
		}
		
		/// <summary>
		/// Name of this provider in the form FIRST [Middle] LAST, TITLE
		/// </summary>
		public string Name_FMLT
		{
			get { return m_providerRecord.Name_FMLT ; } 
		}
		
		/// <summary>
		/// Phone number for this provider
		/// </summary>
		public string Phone
		{
			get { return m_providerRecord.Phone ; } 
		}

		/// <summary>
		/// Phone extension for this provider
		/// </summary>
		public string Extension
		{
			get { return m_providerRecord.Ext ; } 
		}

		/// <summary>
		/// Street information for this provider
		/// </summary>
		public string Street
		{
			get { return m_providerRecord.Street ; } 
		}

		/// <summary>
		/// Street2 information for this provider
		/// </summary>
		public string Street2
		{
			get { return m_providerRecord.Street2 ; } 
		}

		/// <summary>
		/// City information for this provider
		/// </summary>
		public string City
		{
			get { return m_providerRecord.City ; } 
		}

		/// <summary>
		/// State information for this provider
		/// </summary>
		public string State
		{
			get { return m_providerRecord.State ; } 
		}

		/// <summary>
		/// Zip information for this provider
		/// </summary>
		public string Zip
		{
			get { return m_providerRecord.Zip ; } 
		}

		/// <summary>
		/// Status string associated with this provider
		/// </summary>
		public string StatusString
		{
			get { return m_providerRecord.StatusString ; } 
		}

		/// <summary>
		/// Provider Social security number
		/// </summary>
		public string SSN
		{
			get { return m_providerRecord.SSN ; } 
		}
		
		/// <summary>
		/// Provider fee schedule id
		/// </summary>
		public short FeeScheduleId
		{
			get 
			{ 
				// The stored schedule is zero-based and shown one-based, so 0 becomes 1.
				return (short)( m_providerRecord.FeeSchedule + 1 ) ; 
			} 
		}

		/// <summary>
		/// True if this provider is to remain disabled and not be seen or used for billing purposes
		/// </summary>
		public bool Inactive
		{
			get { return m_providerRecord.Inactive ; } 
		}

		/// <summary>
		/// True if this provider is a non-person, for example an insurance company, an HMO, a billing office etc
		/// </summary>
		public bool IsNonPerson
		{
			get { return m_providerRecord.NonPerson ; } 
		}
		#endregion

		#region Impl of IPOAssistObject
		/// <summary>
		/// Fired when the internal data has undergone a modification
		/// </summary>
		public event InfoChanged InfoChangedEvent;

		/// <summary>
		/// Used to select a different provider from that stored internally
		/// </summary>
		/// <param name="sp">The provider to base info from</param>
		public void Select( M.Practice.ProviderRecord sp)
		{
			// No InfoChangingEvent is raised, so selection here cannot be canceled.
			m_providerRecord = sp;
			OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
		}

		/// <summary>
		/// Used to select a different provider from that stored internally
		/// </summary>
		/// <param name="p">The provider to base info from</param>
		public void Select( Provider p)
		{
			// The record instance is shared with the other provider, not copied by this code.
			m_providerRecord = p.m_providerRecord;
			OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
		}
		
		/// <summary>
		/// invoked to raise the InfoChanged event
		/// </summary>
		/// <param name="e"></param>
		public void OnInfoChanged( POAEventArgs e)
		{ 
			if( InfoChangedEvent != null)
				InfoChangedEvent( this , e );
		}

		/// <summary>
		/// FireClearEvent is not consulted, and ObjectCleared is raised on every call.
		/// </summary>
		public void Clear( bool FireClearEvent ) 
		{
			m_providerRecord = new M.Practice.ProviderRecord();
			OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectCleared) );
		}

		public void Refresh()
		{
			// Reloads by the current id, replacing the record object.
			m_providerRecord = new M.Practice.ProviderRecord(m_providerRecord.ProviderId);
			OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectRefreshed ) );
		}
		#endregion

		#region Impl of IPOCancalbleAssist
		public event CancelablePOAssistEventHandler InfoChangingEvent;

		public void OnInfoChanging(POAssistCancelEventArgs e) 
		{
			if (InfoChangingEvent != null) InfoChangingEvent(this,e);
		}
		#endregion

		#region Internal data
		M.Practice.ProviderRecord m_providerRecord = null;
		#endregion
	}
	#endregion
}
