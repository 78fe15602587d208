using System;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// What a selection in TxExplorerBar chose: a procedure or a case, and whether the case changed.
	/// </summary>
	public class TxSelectionEventArgs : EventArgs
	{
		private bool m_procedureSelected;
		private bool m_newCaseNodeSelected;

		public TxSelectionEventArgs(bool procedureSelected, bool newCaseNodeSelected)
		{
			m_procedureSelected = procedureSelected;
			m_newCaseNodeSelected = newCaseNodeSelected;
		}

		public bool ProcedureSelected
		{
			get { return m_procedureSelected; }
		}

		public bool NewCaseNodeSelected
		{
			get { return m_newCaseNodeSelected; }
		}
	}
}
