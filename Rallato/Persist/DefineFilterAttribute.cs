using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Names a where clause for Connection.GetEntities. Its '?' placeholders are bound by position
	/// to the values given there; the parameter names are labels only. A clause of "*" selects
	/// every row.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class DefineFilterAttribute : Attribute
	{
		#region Private data
		private string m_name;
		private string m_where;
		#endregion

		public string Name
		{
			get { return m_name; }
		}

		public string Where
		{
			get { return m_where; }
		}

		public DefineFilterAttribute(string name, string where, params string[] paramNames)
		{
			m_name = name;
			m_where = where;
		}
	}
}
