namespace Rallato.POAssist
{
	public class UsersFilter : System.IDisposable
	{
		/// <summary>
		/// Default shows primary and secondary providers.
		/// </summary>
		EUserFilter m_eFilter =EUserFilter.PrimaryAndSecondary;
		bool m_exludeProvidersWithoutPhone = false;

		#region Constructor 
		/// <summary>
		/// Subscribes to the shared Users cache, which then holds a reference to this filter for as
		/// long as the handler stays attached, that is until Dispose.
		/// </summary>
		public UsersFilter()
		{
			RallatoSysCache.Users.InfoChangedEvent += 
				new InfoChanged(Users_InfoChangedEvent);
		}

		/// <summary>
		/// Subscribes again. Any earlier handler of this filter is removed first, so one cache
		/// change raises FilterModified once.
		/// </summary>
		public void UserFilter(EUserFilter userFilter)
		{
			Filter = userFilter; 
			RallatoSysCache.Users.InfoChangedEvent -= 
				new InfoChanged(Users_InfoChangedEvent);
			RallatoSysCache.Users.InfoChangedEvent += 
				new InfoChanged(Users_InfoChangedEvent);
		}

		/// <summary>
		/// Unsubscribes from the shared Users cache, which then no longer holds this filter.
		/// </summary>
		public void Dispose()
		{
			RallatoSysCache.Users.InfoChangedEvent -= 
				new InfoChanged(Users_InfoChangedEvent);
		}
		#endregion

		#region Public Properties and Methods 

		//Replace the filter mask entirely
		public EUserFilter Filter
		{
			get
			{
				return m_eFilter;
			}
			set
			{
				// The event fires only on an actual change.
				if (m_eFilter != value)
				{
					m_eFilter = value;
					OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
				}
			}
		}

		//Public individual filter methods
		public bool PrimaryProviders
		{
			get
			{
				return MaskIsSet(EUserFilter.Primary);
			}
			set
			{
				SetMask(EUserFilter.Primary, value);
			}
		}

		public bool SecondaryProviders
		{
			get
			{
				return MaskIsSet(EUserFilter.Secondary);
			}
			set
			{
				SetMask(EUserFilter.Secondary, value);
			}
		}

		public bool StaffMember
		{
			get
			{
				return MaskIsSet(EUserFilter.Staff);
			}
			set
			{
				SetMask(EUserFilter.Staff, value);
			}
		}

		public bool IncludeInactived
		{
			get
			{
				return MaskIsSet(EUserFilter.Inactive);
			}
			set
			{
				SetMask(EUserFilter.Inactive, value);
			}
		}

		public bool ExcludeUsersWithoutPhone
		{
			get
			{
				return m_exludeProvidersWithoutPhone;
			}
			set
			{
				if(value != m_exludeProvidersWithoutPhone)
				{
					m_exludeProvidersWithoutPhone = value;
					OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
				}
			}
		}
		#endregion

		#region Private Helper Methods
		//Mask helper methods
		private bool MaskIsSet(EUserFilter test){return (m_eFilter & test) == test;}

		/// <summary>
		/// Does nothing, and fires no event, when the bit is already in the requested state.
		/// </summary>
		private void SetMask(EUserFilter emask, bool setOrUnset)
		{
			if (MaskIsSet(emask) != setOrUnset)
			{
				if (setOrUnset)
					m_eFilter |= emask;
				else
					m_eFilter &= ~emask;
				OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
			}
		}
		#endregion

		//fireback and event for the UsersFilter control to know that 
		//something has refreshedx the FilteredData  so it can update itself
		public delegate void UserFilterModifed(UsersFilter filter, POAEventArgs e);
		private UserFilterModifed m_UserFilterModifed;
		public event UserFilterModifed FilterModifiedEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_UserFilterModifed += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_UserFilterModifed -= value;
			}
		}

		/// <summary>
		/// Re-filters the cache on every read, so a caller reading it several times should keep the
		/// result.
		/// </summary>
		public Provider[] FilteredData
		{
			get
			{
				//return new users each time; this indirection causes the filter 
				//to be re-evaluated each time.
				return RallatoSysCache.Users.LoadByFilter(m_eFilter,m_exludeProvidersWithoutPhone);
			}
		}
		private void Users_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}


		private void OnFilterModified(POAEventArgs e)
		{
			if (m_UserFilterModifed != null)
				m_UserFilterModifed(this, e);
		}
	}
}
