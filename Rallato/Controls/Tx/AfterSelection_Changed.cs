namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Raised by TxExplorerBar after the user selects a case or a procedure.
	/// </summary>
	public delegate void AfterSelection_Changed(object sender, TxSelectionEventArgs e);
}
