using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Names the table that the rows of a record class are read from and written to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TableMappingAttribute : Attribute
	{
		#region Private data
		private string m_table;
		#endregion

		public string Table
		{
			get { return m_table; }
		}

		public TableMappingAttribute(string table)
		{
			m_table = table;
		}
	}
}
