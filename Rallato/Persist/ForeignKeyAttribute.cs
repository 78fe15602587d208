using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Ties the mapped column to a column of another table; the record's ForeignColumn properties are read from that table through a LEFT JOIN on it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ForeignKeyAttribute : Attribute
	{
		#region Private data
		private string m_foreignTable;
		private string m_foreignColumn;
		#endregion

		public string ForeignTable
		{
			get { return m_foreignTable; }
		}

		public string ForeignColumn
		{
			get { return m_foreignColumn; }
		}

		public ForeignKeyAttribute(string foreignTable, string foreignColumn)
		{
			m_foreignTable = foreignTable;
			m_foreignColumn = foreignColumn;
		}
	}
}
