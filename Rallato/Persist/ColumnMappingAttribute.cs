using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Maps a property to a column of the record's table; unmapped properties are never read or written.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ColumnMappingAttribute : Attribute
	{
		#region Private data
		private string m_column;
		#endregion

		public string Column
		{
			get { return m_column; }
		}

		public ColumnMappingAttribute(string column)
		{
			m_column = column;
		}
	}
}
