using System;
using Rallato.Persist;
using Rallato.Persist.Core;
using System.Collections;

namespace Rallato.PORep.Misc
{
	/// <summary>
	/// Maps a procedure category row keyed by DefId.
	/// </summary>
	[TableMapping("DefProcCat_dat")]
	public class ProcCodeCatRecord : Persistent
	{
		#region Private data
		private short m_defId;
		private string m_description;
		#endregion

		#region Constructors
		public ProcCodeCatRecord()
		{
		}

		public ProcCodeCatRecord(short key)
		{
			base.Load(key);
		}
		#endregion

		#region Properties
		[KeyColumn, ColumnMapping("DefId")]
		public short DefId
		{
			get { return m_defId; }
			set
			{
				if (m_defId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_defId = value;
				}
			}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description == null ? string.Empty : m_description; }
			set { m_description = value; Dirty = true; }
		}

		/// <summary>
		/// Every procedure category.
		/// </summary>
		public static EntityCollection Load()
		{
			return new Manager().CreateConnection().GetEntities(typeof(ProcCodeCatRecord));
		}

		#endregion
	}

	/// <summary>
	/// Orders procedure categories by ascending DefId, as the category lookup's binary search needs.
	/// </summary>
	public class DefaultProcCategoryRecSorter : IComparer
	{
		#region IComparer Members
		public int Compare(object x, object y)
		{
			return ((ProcCodeCatRecord)x).DefId - ((ProcCodeCatRecord)y).DefId;
		}
		#endregion
	}
}
