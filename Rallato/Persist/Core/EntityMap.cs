/*
 * Reads the mapping attributes of a record class once, caches the result per type, and turns it
 * into INSERT, UPDATE, DELETE and SELECT text with '?' placeholders, along with value arrays that
 * fill them in the same order. The constructor walks the properties once and builds two parallel
 * lists, property and select expression. Their positions are also the column positions of a result
 * row, so SelectSql and Fill must keep the same order. The key properties give the one where
 * clause shared by update, delete and load. ToDb converts values for binding, and FromDb converts
 * read values back to property types.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// What the attributes of one record class say, read once: its table aliased p, the mapped
	/// columns and keys, the columns read through a LEFT JOIN and the named filters. Builds the SQL
	/// and moves values between rows and records.
	/// </summary>
	internal class EntityMap
	{
		#region Private data
		/// <summary>
		/// One map per record Type for the life of the process; For reads and fills it under a
		/// lock, so concurrent first uses build only one map.
		/// </summary>
		private static Hashtable s_maps = new Hashtable();

		private Type m_type;
		private string m_table;
		private bool m_adHoc;
		/// <summary>
		/// The mapped columns, then the joined ones; m_names holds each one's select expression.
		/// </summary>
		private ArrayList m_properties = new ArrayList();
		private ArrayList m_names = new ArrayList();
		/// <summary>
		/// Indices below this count are ColumnMapping properties; the ones above it are joined
		/// columns, which are read but never written.
		/// </summary>
		private int m_mappedCount;
		private ArrayList m_keys = new ArrayList();
		private PropertyInfo m_autoNumber;
		private string m_joins = "";
		private Hashtable m_filters = new Hashtable();
		private string m_insertSql;
		private string m_updateSql;
		private string m_keyWhere;
		#endregion

		#region Construction
		/// <summary>
		/// The map of a record class, built on first use.
		/// </summary>
		internal static EntityMap For(Type type)
		{
			// If the constructor throws, nothing is stored, so each later call for that type tries
			// again and throws again.
			lock (s_maps)
			{
				EntityMap map = (EntityMap)s_maps[type];
				if (map == null)
				{
					map = new EntityMap(type);
					s_maps[type] = map;
				}
				return map;
			}
		}

		private EntityMap(Type type)
		{
			TableMappingAttribute table = (TableMappingAttribute)Attribute.GetCustomAttribute(type, typeof(TableMappingAttribute));
			if (table == null)
				throw new InvalidOperationException(type.FullName + " has no TableMapping");
			m_type = type;
			m_table = table.Table;
			m_adHoc = Attribute.IsDefined(type, typeof(AdHocFilterAttribute));
			// Inherited filters are included, and a later attribute with the same name replaces
			// the earlier one.
			foreach (DefineFilterAttribute filter in type.GetCustomAttributes(typeof(DefineFilterAttribute), true))
				m_filters[filter.Name] = filter.Where;

			PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ArrayList foreign = new ArrayList();
			StringBuilder columns = new StringBuilder();
			StringBuilder values = new StringBuilder();
			StringBuilder sets = new StringBuilder();
			foreach (PropertyInfo property in properties)
			{
				ColumnMappingAttribute column = (ColumnMappingAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnMappingAttribute));
				if (column == null)
				{
					// ForeignColumn properties are held back until after the loop, so they come
					// after every mapped column.
					if (Attribute.IsDefined(property, typeof(ForeignColumnAttribute)))
						foreign.Add(property);
					continue;
				}
				m_properties.Add(property);
				m_names.Add("p." + Quote(column.Column));
				bool autoNumber = Attribute.IsDefined(property, typeof(AutoNumberAttribute));
				if (autoNumber)
					m_autoNumber = property;
				else
				{
					// The AutoNumber column is left out of the insert so the database generates
					// it; the UPDATE set list below keeps every mapped column.
					columns.Append(columns.Length > 0 ? ", " : "").Append(Quote(column.Column));
					values.Append(values.Length > 0 ? ", ?" : "?");
				}
				sets.Append(sets.Length > 0 ? ", " : "").Append(Quote(column.Column)).Append(" = ?");
				if (autoNumber || Attribute.IsDefined(property, typeof(KeyColumnAttribute)))
				{
					m_keys.Add(property);
					// Example: keys Id then Code give "p.`Id` = ? AND p.`Code` = ?", bound by
					// KeyValues in m_keys order.
					m_keyWhere = (m_keyWhere == null ? "" : m_keyWhere + " AND ") + "p." + Quote(column.Column) + " = ?";
				}
				ForeignKeyAttribute key = (ForeignKeyAttribute)Attribute.GetCustomAttribute(property, typeof(ForeignKeyAttribute));
				if (key != null)
					m_joins += " LEFT JOIN " + Quote(key.ForeignTable) + " ON p." + Quote(column.Column) + " = " + Quote(key.ForeignTable) + "." + Quote(key.ForeignColumn);
			}
			m_mappedCount = m_properties.Count;
			foreach (PropertyInfo property in foreign)
			{
				ForeignColumnAttribute column = (ForeignColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ForeignColumnAttribute));
				m_properties.Add(property);
				m_names.Add(Quote(column.ForeignTable) + "." + Quote(column.ForeignColumn));
			}
			m_insertSql = "INSERT INTO " + Quote(m_table) + " (" + columns + ") VALUES (" + values + ")";
			// Without a key, UpdateSql stays null; Persistent checks KeyWhere before using it.
			if (m_keyWhere != null)
				m_updateSql = "UPDATE " + Quote(m_table) + " p SET " + sets + " WHERE " + m_keyWhere;
		}
		#endregion

		#region Properties
		internal bool AdHoc
		{
			get { return m_adHoc; }
		}

		/// <summary>
		/// The where clause on the key columns, or null when the record declares no key.
		/// </summary>
		internal string KeyWhere
		{
			get { return m_keyWhere; }
		}

		internal string InsertSql
		{
			get { return m_insertSql; }
		}

		internal string UpdateSql
		{
			get { return m_updateSql; }
		}

		internal string DeleteSql
		{
			get { return "DELETE p FROM " + Quote(m_table) + " p WHERE " + m_keyWhere; }
		}
		#endregion

		#region SQL
		internal string GetFilter(string name)
		{
			string where = (string)m_filters[name];
			if (where == null)
				throw new ArgumentException(m_type.FullName + " defines no filter " + name);
			return where;
		}

		internal string SelectSql(string where)
		{
			StringBuilder sql = new StringBuilder("SELECT ");
			sql.Append(string.Join(", ", (string[])m_names.ToArray(typeof(string))));
			sql.Append(" FROM ").Append(Quote(m_table)).Append(" p").Append(m_joins);
			// Example: for table Note with one column Id, SelectSql("*") gives "SELECT p.`Id` FROM
			// `Note` p".
			if (where != null && where.Trim().Length > 0 && where.Trim() != "*")
				sql.Append(" WHERE ").Append(where);
			return sql.ToString();
		}

		private static string Quote(string name)
		{
			return "`" + name + "`";
		}
		#endregion

		#region Values
		/// <summary>
		/// The values for InsertSql: every mapped column but the AutoNumber one.
		/// </summary>
		internal object[] InsertValues(object entity)
		{
			ArrayList values = new ArrayList();
			for (int i = 0; i < m_mappedCount; i++)
			{
				// This is a reference comparison; with no AutoNumber, m_autoNumber is null and
				// every mapped value is kept, matching the ? marks in InsertSql.
				if ((PropertyInfo)m_properties[i] != m_autoNumber)
					values.Add(((PropertyInfo)m_properties[i]).GetValue(entity, null));
			}
			return values.ToArray();
		}

		/// <summary>
		/// The values for UpdateSql: every mapped column, then the keys.
		/// </summary>
		internal object[] UpdateValues(object entity)
		{
			ArrayList values = new ArrayList();
			for (int i = 0; i < m_mappedCount; i++)
				values.Add(((PropertyInfo)m_properties[i]).GetValue(entity, null));
			// Key values follow the SET values to fill the WHERE placeholders; columns Id and Name
			// with key Id yield [Id, Name, Id].
			values.AddRange(KeyValues(entity));
			return values.ToArray();
		}

		internal object[] KeyValues(object entity)
		{
			ArrayList values = new ArrayList();
			foreach (PropertyInfo property in m_keys)
				values.Add(property.GetValue(entity, null));
			return values.ToArray();
		}

		internal void SetAutoNumber(object entity, long id)
		{
			// Does nothing without an AutoNumber; otherwise the long is converted to the property
			// type, e.g. 42L becomes int 42.
			if (m_autoNumber != null)
				m_autoNumber.SetValue(entity, FromDb(id, m_autoNumber.PropertyType), null);
		}

		internal object Create()
		{
			return Activator.CreateInstance(m_type, true);
		}

		/// <summary>
		/// Sets the properties from a row read by SelectSql; the record then matches its row.
		/// </summary>
		internal void Fill(object entity, IDataRecord row)
		{
			for (int i = 0; i < m_properties.Count; i++)
			{
				PropertyInfo property = (PropertyInfo)m_properties[i];
				if (property.CanWrite)
					property.SetValue(entity, FromDb(row.GetValue(i), property.PropertyType), null);
			}
			Persistent persistent = entity as Persistent;
			// The setters above may have set Dirty; MarkStored clears it and KeyValueChanged, so a
			// freshly read record counts as unchanged.
			if (persistent != null)
				persistent.MarkStored(true);
		}

		/// <summary>
		/// A value as it is bound: enums as their numbers, null as NULL.
		/// </summary>
		internal static object ToDb(object value)
		{
			if (value == null)
				return DBNull.Value;
			if (value is Enum)
				return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
			return value;
		}

		private static object FromDb(object value, Type type)
		{
			if (value == null || value is DBNull)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsEnum)
				return Enum.ToObject(type, value);
			if (type.IsInstanceOfType(value))
				return value;
			// Other mismatches, such as a long column into an int property, are converted with the
			// invariant culture; Convert.ChangeType throws when the value does not fit, e.g. a
			// long above int.MaxValue.
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
