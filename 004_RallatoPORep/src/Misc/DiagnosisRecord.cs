/*
 * Maps DefDiagonsis_dat rows, each a short key with a description, and supplies a comparer that
 * orders them by that key. Load returns every row, which DefaultDiagCategoryRecSorter can then
 * sort, for example through ArrayList.Sort.
 */
using Rallato.Persist;
using Rallato.Persist.Core;
using System.Collections;

namespace Rallato.PORep.Misc
{
	#region DiagonsisCategoryRecord

	[TableMapping("DefDiagonsis_dat")]
	public class DiagonsisCategoryRecord : Persistent 
	{
		#region constructors
		public DiagonsisCategoryRecord()
		{
			
		}
		public DiagonsisCategoryRecord( short defId ) 
		{
			base.Load( defId ); 
		}
		#endregion
		
		#region properties
		private short m_defId;
		private string m_description;
		
		[KeyColumn]
		[ColumnMapping("DefId")]
		public short DefId
		{
			get{ return m_defId;}
			set
			{
				if ( m_defId != value )
				{
					base.KeyValueChanged = true;
					base.Dirty = true;
					m_defId = value;
				}
			}
		}
		[ColumnMapping("Description")]
		public string Description
		{
			get{ return m_description; }
			set
			{
				if ( m_description != value )
				{
					base.Dirty = true;
					m_description = value;
				}
			}
		}
		#endregion

		#region methods
		public static EntityCollection Load()
		{
			Manager m = new Manager();
			Connection conn = m.CreateConnection();
			return conn.GetEntities(typeof(DiagonsisCategoryRecord));
		}
		#endregion

	}
	#endregion
		
	#region preferedOrderRecSorter
	/// <summary>
	/// Orders records ascending by DefId. Both arguments must be DiagonsisCategoryRecord instances:
	/// the as-casts turn anything else, or null, into null, and the DefId access then throws.
	/// Subtracting two shorts yields an int, so the difference cannot overflow; for example, DefId
	/// 3 against 7 gives -4, which places 3 first.
	/// </summary>
	public class DefaultDiagCategoryRecSorter : IComparer
	{
		#region IComparer Members

		public int Compare(object x, object y)
		{
			DiagonsisCategoryRecord one = x as DiagonsisCategoryRecord;
			DiagonsisCategoryRecord two = y as DiagonsisCategoryRecord;
			return one.DefId - two.DefId;
		}

		#endregion

	}
	#endregion
}
