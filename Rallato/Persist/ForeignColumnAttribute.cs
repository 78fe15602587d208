using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Reads the property from a column of a joined table, matched through the ForeignKey on that table; it is never written.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ForeignColumnAttribute : Attribute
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

		public ForeignColumnAttribute(string foreignTable, string foreignColumn, string foreignKeyColumn)
		{
			m_foreignTable = foreignTable;
			m_foreignColumn = foreignColumn;
		}
	}
}
