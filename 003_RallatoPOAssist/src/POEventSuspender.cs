/*
 * Holds back change events for a POAssist object while it is suspended and merges them into a
 * single pending event. When the last suspension is resumed, that event is sent to the owner's
 * OnInfoChanged. Suspensions nest by count, so each SuspendEvents call needs a matching
 * ResumeEvents.
 */
using System.Collections;

namespace Rallato.POAssist
{
	/// <summary>
	/// An internal utility class to assist POAssist objects with the suspending and firing of change events
	/// </summary>
	internal class POEventSuspender
	{
		IPOSuspendEnabled m_actualPOAssistObject = null; 
		
		/// <summary>
		/// Depth of nested suspensions; events are held while it is above zero.
		/// </summary>
		int m_suspendEventCount = 0;
		
		/// <summary>
		/// The pending merged event; a Reason of Reserved means nothing is cached.
		/// </summary>
		POAEventArgs m_eventInfo = new POAEventArgs( EInfoChangedReason.Reserved );
		ArrayList m_modifiedItems = new ArrayList();

		internal POEventSuspender( IPOSuspendEnabled actualObject )
		{
			m_actualPOAssistObject = actualObject;
		}

		internal void SuspendEvents()
		{
			m_suspendEventCount ++;
		}

		internal void ResumeEvents()
		{
			// Extra resumes are ignored, so the count never goes below zero.
			if( m_suspendEventCount > 0)
				m_suspendEventCount--;

			if( m_suspendEventCount == 0 && m_eventInfo.Reason != EInfoChangedReason.Reserved)
			{
				POAEventArgs eArgs = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
				
				// Undefined, refresh and new-selection reasons all go out as ObjectRefreshed, e.g.
				// a cached NewObjectSelected fires as ObjectRefreshed.
				switch( m_eventInfo.Reason)
				{
					case EInfoChangedReason.Undefined:
					case EInfoChangedReason.ObjectRefreshed:
					case EInfoChangedReason.NewObjectSelected:
					{
						m_eventInfo = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
						break;
					}
					case EInfoChangedReason.ObjectCleared:
					{
						eArgs = new POAEventArgs( EInfoChangedReason.ObjectCleared );
						break;
					}
					case EInfoChangedReason.SpecificDataModified:
					{
						eArgs = new POAEventArgs( EInfoChangedReason.SpecificDataModified , m_eventInfo.Specifics );
						eArgs.ModifiedObjects = m_modifiedItems.ToArray();
						break;
					}
				}
				// Pending state is reset before firing, so events cached by a handler start a new
				// batch.
				m_modifiedItems.Clear();
				m_eventInfo.Reason = EInfoChangedReason.Reserved;
				m_eventInfo.Specifics = EPOAEventSpecifics.Reserved;

				m_actualPOAssistObject.OnInfoChanged( eArgs );
			}
		}

		internal bool IsSupsended
		{
			get
			{
				return m_suspendEventCount > 0;
			}
		}

		internal void CacheEvent( POAEventArgs e )
		{
			if( this.IsSupsended == true)
			{
				switch( e.Reason)
				{
					// Any reason other than a data change replaces the pending reason, so the last
					// one wins.
					default:
					case EInfoChangedReason.Undefined:
					case EInfoChangedReason.ObjectRefreshed:
					case EInfoChangedReason.ObjectCleared:
					case EInfoChangedReason.NewObjectSelected:
					{
						m_eventInfo.Reason = e.Reason;
						m_eventInfo.Specifics = e.Specifics;
						break;
					}
					case EInfoChangedReason.SpecificDataModified:
					{
						// The first data change starts a batch with its specifics and objects.
						if( m_eventInfo.Reason == EInfoChangedReason.Reserved)
						{
							m_eventInfo.Reason = e.Reason;
							m_eventInfo.Specifics = e.Specifics;
							foreach( object o in e.ModifiedObjects)
								m_modifiedItems.Add( o );
						}
						else if(
							m_eventInfo.Reason == EInfoChangedReason.SpecificDataModified
							&& e.Specifics == m_eventInfo.Specifics
							)
						{
							// Matching specifics extend the batch, e.g. two NewItemsAdded events
							// of one object each fire once with both objects.
							foreach( object o in e.ModifiedObjects)
								m_modifiedItems.Add( o );
						}
						else
						{
							// Mixed specifics collapse into a plain refresh with no object list.
							m_eventInfo.Reason = EInfoChangedReason.ObjectRefreshed;
							m_eventInfo.Specifics = EPOAEventSpecifics.NoAdditionalInfo;

							m_modifiedItems.Clear();
						}
						break;
					}
				}
			}
			else
			{
				// While not suspended, events pass through at once.
				m_actualPOAssistObject.OnInfoChanged( e );
			}
		}
	}
}
