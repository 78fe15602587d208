namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Where a patient alert is shown, handed to the alert functions as a number.
	/// </summary>
	public enum EPatientAlertDisplayAreas
	{
		PATALERT_CHARTING_SCREEN = 1,
		Chart = PATALERT_CHARTING_SCREEN,
		OpenPatient = 2,
		EmailMessage = 3,
		Prescriptions = 4
	}
}
