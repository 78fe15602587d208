using System;
using MySqlConnector;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// Runs the queries of the record classes. Each call opens a pooled database connection and
	/// closes it again, so a Connection needs no closing. Values are always bound as parameters,
	/// by position, to the '?' placeholders of the where clause.
	/// </summary>
	public class Connection
	{
		#region Private data
		private string m_connectionString;
		#endregion

		internal Connection(string connectionString)
		{
			m_connectionString = connectionString;
		}

		#region Public methods
		/// <summary>
		/// Every row of the type's table.
		/// </summary>
		public EntityCollection GetEntities(Type type)
		{
			return Select(EntityMap.For(type), null, null, null);
		}

		/// <summary>
		/// The rows matching the type's DefineFilter of this name, its placeholders bound in order
		/// to the values.
		/// </summary>
		public EntityCollection GetEntities(Type type, string filterName, params object[] values)
		{
			EntityMap map = EntityMap.For(type);
			return Select(map, map.GetFilter(filterName), values, null);
		}

		/// <summary>
		/// The rows matching a where clause built at run time, for a type marked AdHocFilter; the
		/// parameter names are labels only.
		/// </summary>
		public EntityCollection GetEntitiesAdHoc(Type type, string whereClause, string[] paramNames, object[] values)
		{
			EntityMap map = EntityMap.For(type);
			if (!map.AdHoc)
				throw new InvalidOperationException(type.FullName + " is not marked AdHocFilter");
			return Select(map, whereClause, values, null);
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Reads the rows matching the where clause (all when it is empty or "*"). With a target,
		/// only the first row is read, into the target.
		/// </summary>
		internal EntityCollection Select(EntityMap map, string where, object[] values, object target)
		{
			EntityCollection entities = new EntityCollection();
			using (MySqlConnection db = new MySqlConnection(m_connectionString))
			using (MySqlCommand command = CreateCommand(db, map.SelectSql(where), values))
			using (MySqlDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					object entity = target != null ? target : map.Create();
					map.Fill(entity, reader);
					entities.Add(entity);
					if (target != null)
						break;
				}
			}
			return entities;
		}

		/// <summary>
		/// Runs a statement; returns the id the database assigned when insert is set, else the
		/// number of rows matched.
		/// </summary>
		internal long Execute(string sql, object[] values, bool insert)
		{
			using (MySqlConnection db = new MySqlConnection(m_connectionString))
			using (MySqlCommand command = CreateCommand(db, sql, values))
			{
				int rows = command.ExecuteNonQuery();
				return insert ? command.LastInsertedId : rows;
			}
		}
		#endregion

		#region Private methods
		private static MySqlCommand CreateCommand(MySqlConnection db, string sql, object[] values)
		{
			db.Open();
			MySqlCommand command = new MySqlCommand(sql, db);
			if (values != null)
			{
				foreach (object value in values)
				{
					MySqlParameter parameter = new MySqlParameter();
					parameter.Value = EntityMap.ToDb(value);
					command.Parameters.Add(parameter);
				}
			}
			return command;
		}
		#endregion
	}
}
