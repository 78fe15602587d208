using System;
using MySqlConnector;
using Rallato.Persist.Core;

namespace Rallato.Persist
{
	/// <summary>
	/// Base of every record class: reads and writes the record's row in the table its attributes
	/// map. A record read from the database updates its row on Save; a new record, or one whose key
	/// was changed since (KeyValueChanged), is inserted as a new row. The methods are not virtual.
	/// </summary>
	[Serializable]
	public class Persistent
	{
		#region Private data
		private bool m_dirty;
		private bool m_keyValueChanged;
		/// <summary>
		/// Set while the record holds a row that is in the database.
		/// </summary>
		private bool m_stored;
		#endregion

		#region Public properties
		/// <summary>
		/// Set by the property setters; Save writes only a record that is dirty.
		/// </summary>
		public bool Dirty
		{
			get { return m_dirty; }
			set { m_dirty = value; }
		}

		/// <summary>
		/// Set by the key setters: the record now stands for another row.
		/// </summary>
		public bool KeyValueChanged
		{
			get { return m_keyValueChanged; }
			set { m_keyValueChanged = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Inserts a new record, reading an AutoNumber key back into it, or updates a changed one.
		/// </summary>
		public bool Save()
		{
			if (m_stored && !m_keyValueChanged)
				return !m_dirty || Update();
			EntityMap map = EntityMap.For(GetType());
			try
			{
				long id = Open().Execute(map.InsertSql, map.InsertValues(this), true);
				map.SetAutoNumber(this, id);
			}
			catch (MySqlException)
			{
				return false;
			}
			MarkStored(true);
			return true;
		}

		/// <summary>
		/// Writes every mapped column to the row with the record's current key values; false when
		/// no such row exists.
		/// </summary>
		public bool Update()
		{
			EntityMap map = EntityMap.For(GetType());
			if (map.KeyWhere == null || !Write(map.UpdateSql, map.UpdateValues(this)))
				return false;
			MarkStored(true);
			return true;
		}

		/// <summary>
		/// Deletes the row with the record's current key values; false when there was none.
		/// </summary>
		public bool Delete()
		{
			EntityMap map = EntityMap.For(GetType());
			if (map.KeyWhere == null || !Write(map.DeleteSql, map.KeyValues(this)))
				return false;
			MarkStored(false);
			return true;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Fills the record from the row with these key values, given in the order the key
		/// properties are declared. When there is no such row the record is left as it was.
		/// </summary>
		public bool Load(params object[] keyValues)
		{
			EntityMap map = EntityMap.For(GetType());
			return map.KeyWhere != null && Open().Select(map, map.KeyWhere, keyValues, this).Count > 0;
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Called once the record matches its row (or, with false, once the row is gone).
		/// </summary>
		internal void MarkStored(bool stored)
		{
			m_stored = stored;
			m_dirty = false;
			m_keyValueChanged = false;
		}
		#endregion

		#region Private methods
		private static Connection Open()
		{
			return new Manager().CreateConnection();
		}

		private static bool Write(string sql, object[] values)
		{
			try
			{
				return Open().Execute(sql, values, false) > 0;
			}
			catch (MySqlException)
			{
				return false;
			}
		}
		#endregion
	}
}
