/*
 * Maps PROC_CO2_DAT procedure code rows, keyed by CodeId, with the removal, painting,
 * treatment-area and additional-code columns held as typed enums. A record is filled either by
 * ProcedureCodeRecord(int), which loads one row, or by the static Load, which returns every row.
 * Setters mark the record dirty on any assignment, and text getters return empty strings for null
 * fields.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	/// <summary>
	/// Maps one procedure code row of PROC_CO2_DAT: ADA code, descriptions, category, and how the chart paints it.
	/// </summary>
	[TableMapping("PROC_CO2_DAT")]
	public class ProcedureCodeRecord : Persistent
	{
		#region Private data
		private int m_codeId;
		private string m_aDACode;
		private string m_description;
		private string m_laymanDescription;
		private bool m_doNotBill;
		private int m_category;
		private short m_diagnosisCode;
		private ERemoveTooth m_removeTooth;
		private EPaintType m_paintId;
		private EProcedureTreatmentArea m_treatmentArea;
		private EAdditionalCodesFlag m_additionalCodesFlag;
		#endregion

		#region Constructors
		public ProcedureCodeRecord()
		{
		}

		/// <summary>
		/// base.Load with the key is the instance load of the Persistent base, distinct from the
		/// static Load() declared below, which takes no arguments and returns all codes.
		/// </summary>
		public ProcedureCodeRecord(int key)
		{
			base.Load(key);
		}
		#endregion

		#region Properties
		/// <summary>
		/// CodeId carries KeyColumn but no AutoNumber attribute, unlike ProcedureRecord's key.
		/// </summary>
		[KeyColumn, ColumnMapping("CodeId")]
		public int CodeId
		{
			get { return m_codeId; }
			set
			{
				if (m_codeId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_codeId = value;
				}
			}
		}

		[ColumnMapping("ADACode")]
		public string ADACode
		{
			get { return m_aDACode == null ? string.Empty : m_aDACode; }
			set { m_aDACode = value; Dirty = true; }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description == null ? string.Empty : m_description; }
			set { m_description = value; Dirty = true; }
		}

		[ColumnMapping("LaymanDesc")]
		public string LaymanDescription
		{
			get { return m_laymanDescription == null ? string.Empty : m_laymanDescription; }
			set { m_laymanDescription = value; Dirty = true; }
		}

		[ColumnMapping("DoNotBill")]
		public bool DoNotBill
		{
			get { return m_doNotBill; }
			set { m_doNotBill = value; Dirty = true; }
		}

		[ColumnMapping("Category")]
		public int Category
		{
			get { return m_category; }
			set { m_category = value; Dirty = true; }
		}

		[ColumnMapping("DiagnosisCode")]
		public short DiagnosisCode
		{
			get { return m_diagnosisCode; }
			set { m_diagnosisCode = value; Dirty = true; }
		}

		/// <summary>
		/// Stored as an ERemoveTooth short: 0 for NotRemoved, 1 for Remove.
		/// </summary>
		[ColumnMapping("RemoveTooth")]
		public ERemoveTooth RemoveTooth
		{
			get { return m_removeTooth; }
			set { m_removeTooth = value; Dirty = true; }
		}

		[ColumnMapping("PaintId")]
		public EPaintType PaintId
		{
			get { return m_paintId; }
			set { m_paintId = value; Dirty = true; }
		}

		[ColumnMapping("TreatmentArea")]
		public EProcedureTreatmentArea TreatmentArea
		{
			get { return m_treatmentArea; }
			set { m_treatmentArea = value; Dirty = true; }
		}

		/// <summary>
		/// Holds None (0), DistalSurface (1) or MesialSurface (2) from EAdditionalCodesFlag.
		/// </summary>
		[ColumnMapping("AdditionalCodesFlag")]
		public EAdditionalCodesFlag AdditionalCodesFlag
		{
			get { return m_additionalCodesFlag; }
			set { m_additionalCodesFlag = value; Dirty = true; }
		}

		/// <summary>
		/// Every procedure code.
		/// </summary>
		public static EntityCollection Load()
		{
			// Every call opens a new connection from a new Manager and passes no filter.
			return new Manager().CreateConnection().GetEntities(typeof(ProcedureCodeRecord));
		}

		#endregion
	}
}
