/*
 * Maps rows of FeeSchedNames_dat that pair a short FeeScheduleId key with a Name. A constructor
 * loads one row by id through the inherited Load, and LoadAll reads over a newly created
 * connection.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// Object-relational mapping object for the "FeeSchedNames_dat" database.
	/// </summary>
	[TableMapping("FeeSchedNames_dat")]
	public class FeeScheduleNamesRecord : Persistent
	{
		public FeeScheduleNamesRecord()
		{
		}

		public FeeScheduleNamesRecord(short feeScheduleId)
		{
			Load(feeScheduleId);
		}


		[ColumnMapping("FeeScheduleId")]
		[KeyColumn]
		public short FeeScheduleId
		{
			get { return m_feeScheduleId; }
			set
			{
				if  (m_feeScheduleId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_feeScheduleId = value;
				}
			}
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set
			{
				Dirty = true;
				m_name = value;
			}
		}

		private short m_feeScheduleId;
		private string m_name;

		/// <summary>
		/// Calls GetEntities with only the type, passing no filter name or arguments, unlike the
		/// filtered loaders.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager mgr=new Manager();
			Connection con=mgr.CreateConnection();
			return con.GetEntities(typeof(FeeScheduleNamesRecord));
		}
	}
}
