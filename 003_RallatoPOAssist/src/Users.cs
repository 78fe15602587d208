using System;
using System.Collections;

using Rallato.PORep.Practice;

namespace Rallato.POAssist
{
	/// <summary>
	/// Implementation of Users POAssist object
	/// enables the programmer to select the various user types
	/// </summary>
 public sealed class Users : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{
		/// <summary>
		/// Static, so every Users instance shares one list. Each constructor call reloads it for
		/// all of them.
		/// </summary>
		private static ArrayList m_providers = null;
		private static Provider m_fakeAllGuy;

		internal Users()
		{
			Populate();

			m_fakeAllGuy = new Provider();
			m_fakeAllGuy.ProviderId = "<ALL>"; 
				// Matches the database value. This 
				// is used for DoctorID in database.
		}

		public Provider FakeAllGuy
		{
			get
			{
				return m_fakeAllGuy;
			}
		}

		public Provider[] AllActive
		{
			get
			{
				return LoadByFilter(EUserFilter.Primary 
					                      | EUserFilter.Secondary 
					                      | EUserFilter.Staff 
					                      | EUserFilter.IncludeFakeAllGuy);
			}
		}

		public Provider[] All
		{
			get
			{
				return (Provider[])m_providers.ToArray(typeof(Provider));
			}
		}

		public Provider[] Primary 
		{
			get
			{
				return LoadByFilter(EUserFilter.Primary);
			}
		}

		public Provider[] Secondary 
		{
			get
			{
				return LoadByFilter(EUserFilter.Secondary);
			}
		}

		public Provider[] Staff 
		{
			get
			{
				return LoadByFilter(EUserFilter.Staff);
			}
		}

        public Provider[] AllPrimary
        {
            get
            {
                return LoadByFilter(EUserFilter.IncludeFakeAllGuy
                                          | EUserFilter.Primary
                                          | EUserFilter.Inactive);
            }
        }

        public Provider[] AllSecondary
        {
            get
            {
                return LoadByFilter(EUserFilter.IncludeFakeAllGuy
                                          | EUserFilter.Secondary
                                          | EUserFilter.Inactive);
            }
        }

        public Provider[] AllStaff
        {
            get
            {
                return LoadByFilter(EUserFilter.IncludeFakeAllGuy
                                          | EUserFilter.Staff
                                          | EUserFilter.Inactive);
            }
        }
		public Provider FindById(string searchId)
		{
			Provider foundProvider = null;
			// The fake entry is returned even though it is not in m_providers. Any other id with
			// no match gives null.
			if (searchId == "<ALL>") // This is the value being passed in, but it's not the ID
				return m_fakeAllGuy;
			foreach(Provider provider in m_providers)
			{
				if (provider.ProviderId == searchId)
				{
					foundProvider = provider;
					break;
				}
			}
			return foundProvider;
		}

		public Provider[] LoadByFilter(EUserFilter eFilterArgs)
		{
			return LoadByFilter(eFilterArgs, false);
		}

		public Provider[] LoadByFilter(EUserFilter eFilterArgs, bool includeOnly10PhoneUsers)
		{
			ArrayList returnArrayList = new ArrayList();

			//Special use here forces a fake all user into the list
			if (MaskIsSet(eFilterArgs, EUserFilter.IncludeFakeAllGuy))
				returnArrayList.Add(m_fakeAllGuy);

			// Go through all the providers in the internal array list and 
			// check to see if they meet the filter specified
			foreach(Provider provider in m_providers)
			{
				// If specified only return providers who have a valid (10 digit) phone number
				if(!includeOnly10PhoneUsers || provider.Phone.Length >= 10)
				{
					//Don't inlcude inactives unless Inactive is set
					//The inactive flag in the the Provider table is badly named.  This bit is
					//present just so inactive in the recordset so inactive is true. Anyone
					//with a anything in his termination date has terminated with the practice
					//and can no longer be a valid user. A reactived employee gets a blank 
					//termination date, so either way we want to exclude people 
					//who have inactive set true and a populated termination date

					if (!provider.Inactive || MaskIsSet(eFilterArgs, EUserFilter.Inactive)) 
					{
						// A provider whose Type is none of the three checked types passes every
						// test and is always included.
						if (provider.Type == Rallato.PORep.EProviderType.PrimaryProvider 
							&& !MaskIsSet(eFilterArgs, EUserFilter.Primary))
						{
							continue;
						}

						if (provider.Type== Rallato.PORep.EProviderType.SecondaryProvider
							&& !MaskIsSet(eFilterArgs, EUserFilter.Secondary))
						{
							continue;
						}

						if (provider.Type == Rallato.PORep.EProviderType.Staff
							&& !MaskIsSet(eFilterArgs, EUserFilter.Staff))
						{
							continue;
						}

						returnArrayList.Add (provider);
					}
				}
			} //end foreach
			
			//convert the collection to a Doctor POAssist typed array
			
			return (Provider[])returnArrayList.ToArray(typeof(Provider));
		}

		/// <summary>
		/// True only when every bit in test is set, so composite flags need all of their parts.
		/// </summary>
		private bool MaskIsSet(EUserFilter mask, EUserFilter test)
		{
			return (mask & test) == test;
		}

		/// <summary>
		/// Wraps each ProviderRecord in a Provider and replaces the whole list.
		/// </summary>
		private void Populate()
		{
			//Build POAssist types 
			Rallato.Persist.EntityCollection users = ProviderRecord.LoadAll();
			m_providers = new ArrayList();
			foreach (ProviderRecord provider in users)
			{
				m_providers.Add(new Provider(provider));
			}
		}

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
			if (m_InfoChanged != null)
				m_InfoChanged(null, e);
		}
		#endregion

		#region IPOAssist
		public void Refresh()
		{
			// Refresh is the only way to reload this cache, because Clear is not supported.
			Populate(); //Reload the array
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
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
			// Reset before the handlers run, so a reused args object does not carry an earlier
			// Cancel.
			e.Cancel = false;
			if (m_InfoChanging != null)
				m_InfoChanging(this, e);
		}

		public void Clear(bool FireClearEvent)
		{
			// Always throws. Use Refresh to reload.
			throw new System.NotSupportedException("Users Cache cannot be cleared");
		}
		#endregion
	}
}
