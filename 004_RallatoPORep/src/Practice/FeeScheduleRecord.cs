using Rallato.Persist;

namespace Rallato.PORep.Practice
{
	/// <summary>
	/// Fee schedule record provides the schedule ID and amounts of fees
	/// </summary>
	[TableMapping("Feesched_dat")]
	public class FeeScheduleRecord : Rallato.Persist.Persistent
	{
		/// <summary>
		/// Invoke the default ctor
		/// </summary>
		public FeeScheduleRecord()
		{
		}

		/// <summary>
		/// Pass the procedureCodeId and feeScheduleId as the composite key
		/// </summary>
		/// <param name="procedureCodeId">procedureCodeId</param>
		/// <param name="feeScheduleId">feeScheduleId</param>
		public FeeScheduleRecord( int procedureCodeId, short feeScheduleId ) { object[] ids = { procedureCodeId, feeScheduleId }; base.Load( ids ); }

		#region DataColumn properties

		/// <summary>
		/// Primary Key. The related procedure code id
		/// </summary>
		[ColumnMapping("ProcCodeId"), KeyColumn]
		public int ProcedureCodeId
		{
			get { return m_procedureCodeId; }
			set 
			{ 
				if ( m_procedureCodeId != value )
				{
					// Changing either key half marks the key changed, since the pair picks the
					// row.
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_procedureCodeId = value;
				}
			}
		}
		int m_procedureCodeId;

		/// <summary>
		/// Primary Key. The related fee schedule id
		/// </summary>
		[ColumnMapping("FeeSchedId"), KeyColumn]
		public short FeeScheduleId
		{
			get { return m_feeScheduleId; }
			set 
			{ 
				if ( m_feeScheduleId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_feeScheduleId = value;
				}
			}
		}
		short m_feeScheduleId;

		/// <summary>
		/// The amount this procedure is billed by the office
		/// </summary>
		[ColumnMapping("Amt")]
		public decimal Amount
		{
			get { return m_amount; }
			set 
			{ 
				// The setter skips marking dirty when the value is unchanged, so reassigning the
				// same amount causes no write.
				if ( m_amount != value )
				{
					base.Dirty = true;
					m_amount = value;
				}
			}
		}
		decimal m_amount;

		/// <summary>
		/// Unknown
		/// </summary>
		[ColumnMapping("Amt2")]
		public decimal AltAmount
		{
			get { return m_altAmount; }
			set 
			{ 
				if ( m_altAmount != value )
				{
					base.Dirty = true;
					m_altAmount = value;
				}
			}
		}
		decimal m_altAmount;

		#endregion DataColumn properties
	}
}
