/*
 * Holds one RefActs_dat row for the Persist layer: each property is bound to a column by its
 * ColumnMapping attribute, and every setter except the auto-numbered key raises Dirty so the base
 * class can tell the row has changed. The int constructor fills the object by calling Load with
 * that key.
 */
using System;
using Rallato.Persist;

namespace Rallato.PORep.Referral
{
	/// <summary>
	/// The RefActs_dat row of a ReferralActsRecord without the joined referral columns and with
	/// the two type columns as plain shorts; ReferralActsRecord writes its rows through it.
	/// </summary>
	[TableMapping("RefActs_dat")]
	public class ReferralActsRec : Persistent
	{
		#region Private data
		private int m_refActsId;
		private int m_referralId;
		private int m_patId;
		private short m_type;
		private DateTime m_refActDate;
		private short m_refByType;
		#endregion

		#region Constructors
		public ReferralActsRec()
		{
		}

		public ReferralActsRec(int refActsId)
		{
			// Load is inherited from Persistent, and the key is passed to it as given, with no
			// check on its value.
			Load(refActsId);
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The key is AutoNumber, and its setter leaves Dirty alone, so assigning only the key does
		/// not mark the row as changed.
		/// </summary>
		[ColumnMapping("RefActsId"), AutoNumber]
		public int RefActsId
		{
			get { return m_refActsId; }
			set { m_refActsId = value; }
		}

		[ColumnMapping("ReferralId")]
		public int ReferralId
		{
			get { return m_referralId; }
			set { Dirty = true; m_referralId = value; }
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { Dirty = true; m_patId = value; }
		}

		[ColumnMapping("Type")]
		public short Type
		{
			get { return m_type; }
			set { Dirty = true; m_type = value; }
		}

		[ColumnMapping("RefActDate")]
		public DateTime RefActDate
		{
			get { return m_refActDate; }
			set { Dirty = true; m_refActDate = value; }
		}

		[ColumnMapping("RefByType")]
		public short RefByType
		{
			get { return m_refByType; }
			set { Dirty = true; m_refByType = value; }
		}
		#endregion
	}
}
