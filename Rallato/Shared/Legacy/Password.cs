using System;
using Rallato.Persist.Core;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The signed-in user and the rights granted to that user in the table UserRights_dat.
	/// </summary>
	public class Password
	{
		#region Public enums
		/// <summary>
		/// The rights a user can be granted, stored by name in UserRights_dat.
		/// </summary>
		public enum EPermission
		{
			TxPlan,
			PrintReport,
			ViewClinicalNotes,
			MoreInformation,
			Imaging,
			ChartSetup,
			AlwaysViewNotations,
			EditNotations,
			ClinicalNotes,
			WebActivity,
			ALTERED_CHART,
			PlanTreatmentChart,
			ExistingChart,
			CompleteChart,
			AccessClinicalNotes,
			SignClinicalNotes,
			ClinicalNoteEditNotes,
			Chart
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The id of the signed-in user, 0 when nobody is signed in.
		/// </summary>
		public static int GetLoggedUserId()
		{
			return SignInService.SignedInUserId();
		}

		/// <summary>
		/// Whether the signed-in user has been granted the right.
		/// </summary>
		public static bool CheckRights(EPermission permission)
		{
			int userId = GetLoggedUserId();
			if (userId == 0)
				return false;
			Connection conn = new Manager().CreateConnection();
			return conn.GetEntities(typeof(UserRightRecord), "ByUserAndPermission", userId, permission.ToString()).Count > 0;
		}
		#endregion
	}
}
