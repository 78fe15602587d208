using System;

using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.POAssist.Progress
{
	/// <summary>
	/// The treatment planner's filter: what the chart paints (procedures, no notes or exams),
	/// with the planned procedures of one case only once a case is viewed.
	/// </summary>
	public class PresenterProgressFilter : ProgressFilter
	{
		private TxCase m_viewByCase = null;

		public PresenterProgressFilter(ProgressItems items) : base(items)
		{
			SetToDefaultChartingState();
		}

		/// <summary>
		/// The case whose planned procedures show; null for those of every case.
		/// </summary>
		public TxCase ViewByCase
		{
			get { return m_viewByCase; }
			set { m_viewByCase = value; Modified(); }
		}

		protected override bool Passes(IProgressItemContainer item)
		{
			if (!base.Passes(item))
				return false;
			ProcedureContainer pc = item as ProcedureContainer;
			if (m_viewByCase != null && pc != null && pc.IsTreatementPlanned)
				return pc.TxCaseId == m_viewByCase.CaseId;
			return true;
		}
	}
}
