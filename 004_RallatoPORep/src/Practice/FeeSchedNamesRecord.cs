using Rallato.Persist;

namespace Rallato.PORep.Practice
{
	/// <summary>
	/// Fee schedule names record provides the userfriendly descriptions for IDs
	/// </summary>
	[TableMapping("FeeSchedNames_dat")]
	public class FeeSchedNamesRecord : Rallato.Persist.Persistent
	{
		/// <summary>
		/// Invoke the default ctor
		/// </summary>
		public FeeSchedNamesRecord()
		{
		}

		/// <summary>
		/// Pass the feeScheduleId as a short argument
		/// </summary>
		/// <param name="feeScheduleId">feeScheduleId</param>
		public FeeSchedNamesRecord( short feeScheduleId ) { base.Load( feeScheduleId ); }

		#region DataColumn properties

		/// <summary>
		/// The identification number of the fee schedule
		/// </summary>
		[ColumnMapping("FeeScheduleId"), KeyColumn]
		public short FeeScheduleId
		{
			get { return m_feeScheduleId; }
			set 
			{ 
				if ( m_feeScheduleId != value )
				{
					// Changing the id marks the key changed so the record maps to a different row.
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_feeScheduleId = value;
				}
			}
		}
		short m_feeScheduleId;

		/// <summary>
		/// The user-friendly name of the fee schedule
		/// </summary>
		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set 
			{ 
				if ( m_name != value )
				{
					base.Dirty = true;
					m_name = value;
				}
			}
		}
		string m_name;

		#endregion DataColumn properties

		#region Public Methods

		/// <summary>
		/// Invoke a query to load some records
		/// </summary>
		/// <returns>EntityCollection of FeeSchedNamesRecords</returns>
		public static Rallato.Persist.EntityCollection LoadAllFeeScheduleNames()
		{
			// Each call opens a fresh connection through a new Manager; no connection is reused.
			Rallato.Persist.Core.Manager pMan = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection pConn = pMan.CreateConnection();
			return pConn.GetEntities( typeof(FeeSchedNamesRecord) );
		}

		#endregion
	}
}
