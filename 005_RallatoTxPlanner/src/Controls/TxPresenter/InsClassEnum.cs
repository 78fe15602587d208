namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Which of the patient's dental plans: the primary or the secondary.
	/// </summary>
	public enum InsClassEnum
	{
		PRIMARY,
		SECONDARY
	}
}
