/*
 * Maps InsTab2_dat rows, each with a BegProc and EndProc pair, co-payment, percent paid,
 * pre-authorization flag, name, cut-off age and deductible type. LoadInsTab2ByInsTabId returns the
 * rows for one InsTabId through the SelectByInsTab2Id filter.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Summary description for InsTab2_dat.
	/// </summary>
	[DefineFilter("SelectByInsTab2Id", "InsTabId = ?", "@InsTabId")]
	[TableMapping("InsTab2_dat")]
	public class InsTab2Record : Rallato.Persist.Persistent
	{
		int m_insTabId = 0;
		string m_begProc = null;
		string m_endProc = null;
		decimal m_coPayment = 0;
		short m_percentPay = 0;
		short m_preAuthReq = 0;
		string m_name = null;
		short m_cutOffAge = 0;
		short m_deductibleType = 0;

		public InsTab2Record() { }

		/// <summary>
		/// InsTabId is the auto-numbered key. Its setter flags KeyValueChanged and Dirty only on an
		/// actual change.
		/// </summary>
		[ColumnMapping("InsTabId")]
		[AutoNumber()]
		public int InsTabId
		{
			get { return m_insTabId; }
			set
			{
				if (m_insTabId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_insTabId = value;
				}
			}
		}

		[ColumnMapping("BegProc")]
		public string BegProc
		{
			get { return m_begProc; }
			set
			{
				Dirty = true;
				m_begProc = value;
			}
		}

		[ColumnMapping("EndProc")]
		public string EndProc
		{
			get { return m_endProc; }
			set
			{
				Dirty = true;
				m_endProc = value;
			}
		}

		[ColumnMapping("CoPayment")]
		public decimal CoPayment
		{
			get { return m_coPayment; }
			set
			{
				Dirty = true;
				m_coPayment = value;
			}
		}

		[ColumnMapping("PercentPay")]
		public short PercentPay
		{
			get { return m_percentPay; }
			set
			{
				Dirty = true;
				m_percentPay = value;
			}
		}

		[ColumnMapping("PreAuthReq")]
		public short PreAuthReq
		{
			get { return m_preAuthReq; }
			set
			{
				Dirty = true;
				m_preAuthReq = value;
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

		[ColumnMapping("CutOffAge")]
		public short CutOffAge
		{
			get { return m_cutOffAge; }
			set
			{
				Dirty = true;
				m_cutOffAge = value;
			}
		}

		[ColumnMapping("DeductibleType")]
		public short DeductibleType
		{
			get { return m_deductibleType; }
			set
			{
				Dirty = true;
				m_deductibleType = value;
			}
		}

		/// <summary>
		/// A null connection is replaced by a new one. The result is a collection, so the caller
		/// handles zero or several matching rows.
		/// </summary>
		public static EntityCollection LoadInsTab2ByInsTabId(Connection con, int insTabId)
		{
			if (con == null)
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			return con.GetEntities(typeof(InsTab2Record), "SelectByInsTab2Id", insTabId);
		}
	}
}
