/*
 * Maps the columns of a PAT_DAT patient row that the guesstimate reads: the guarantor, whose claims
 * hold the benefits used, and the primary and secondary insured rows (Insured_dat) that give the
 * patient's dental plans. SelectByInsuredId finds the patients covered through one insured row.
 */
namespace Rallato.PORep.Misc.Guestimate
{
	using Rallato.Persist;
	using Rallato.XMLEngine;

	/// <summary>
	/// A stripped patient record used for the guestimate.
	/// </summary>
	[XMLDocument("PatRecord")]
	[TableMapping("PAT_DAT")]
	[DefineFilter("SelectByInsuredId", "PrimInsuredId = ? OR SecInsuredId = ?", "@PrimInsuredId", "@SecInsuredId")]
	public class PatRecord : Persistent
	{
		private int m_patId;
		private int m_guarId;
		private int m_primInsuredId;
		private int m_secInsuredId;

		public PatRecord() : base()
		{
		}

		/// <summary>
		/// Loads the patient's row; PatId stays 0 when there is none.
		/// </summary>
		public PatRecord(int patId) : base()
		{
			Load(patId);
		}

		#region Properties

		[AutoNumber()]
		[XMLSingleNode("PatId")]
		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set
			{
				if (m_patId != value)
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_patId = value;
				}
			}
		}

		[XMLSingleNode("GuarId")]
		[ColumnMapping("GuarID")]
		public int GuarId
		{
			get { return m_guarId; }
			set { base.Dirty = true; m_guarId = value; }
		}

		/// <summary>
		/// The patient's primary dental insured row (Insured_dat.InsuredId), 0 when uninsured.
		/// </summary>
		[XMLSingleNode("PrimInsuredId")]
		[ColumnMapping("PrimInsuredId")]
		public int PrimInsuredId
		{
			get { return m_primInsuredId; }
			set { base.Dirty = true; m_primInsuredId = value; }
		}

		/// <summary>
		/// The patient's secondary dental insured row, 0 when there is none.
		/// </summary>
		[XMLSingleNode("SecInsuredId")]
		[ColumnMapping("SecInsuredId")]
		public int SecInsuredId
		{
			get { return m_secInsuredId; }
			set { base.Dirty = true; m_secInsuredId = value; }
		}

		#endregion Properties
	}
}
