using System;
using Rallato.Persist;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// A right granted to a user: one row of UserRights_dat per user and Password.EPermission name.
	/// </summary>
	[TableMapping("UserRights_dat"), DefineFilter("ByUserAndPermission", "UserId = ? AND Permission = ?", "@userId", "@permission")]
	public class UserRightRecord : Persistent
	{
		#region DataTable properties
		/// <summary>
		/// The user.
		/// </summary>
		[KeyColumn, ColumnMapping("UserId")]
		public int UserId
		{
			get { return m_userId; }
			set { m_userId = value; }
		}
		int m_userId;

		/// <summary>
		/// The name of the granted Password.EPermission.
		/// </summary>
		[KeyColumn, ColumnMapping("Permission")]
		public string Permission
		{
			get { return m_permission; }
			set { m_permission = value; }
		}
		string m_permission;
		#endregion
	}
}
