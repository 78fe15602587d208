using System;

using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// What the planner, the chart and pane B share about treatment cases: pane B's options, the
	/// closing flag and the proposed status of a case.
	/// </summary>
	public class TxCaseHelper
	{
		#region Private data
		private static PaneBSettings m_paneBSettingOptions = new PaneBSettings();
		private static bool m_isTxPlannerClosing = false;
		#endregion

		#region Public properties
		public static PaneBSettings PaneBSettingOptions
		{
			get { return m_paneBSettingOptions; }
		}

		/// <summary>
		/// Set when the planner closes; pane B then writes no more pages.
		/// </summary>
		public static bool IsTxPlannerClosing
		{
			get { return m_isTxPlannerClosing; }
			set { m_isTxPlannerClosing = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Adds a "Proposed" row, dated now, to the case's status history.
		/// </summary>
		public static void CreateProposedStatus(TxCase txCase)
		{
			TxCaseStatusHistory history = TxCaseStatusHistory.CreateNewStatusHistoryRecord(txCase.CaseId, DateTime.Now, ECaseStatus.Proposed, string.Empty);
			if (history != null)
				history.Dispose();
		}
		#endregion
	}
}
