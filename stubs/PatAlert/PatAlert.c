/*
 * Stand-in for the native PatAlert library that pops up a patient's alerts, called by the planner's Load
 * (Rallato.TxPlanner.TxPlannerForm, DllImport "PatAlert", PATALERT_PopUpPatientAlerts). The alerts module
 * belongs to the old program, which is not here: the request made in passing is told on the console and
 * no alert is shown (0). Built by 005_RallatoTxPlanner/TxPlanner.csproj (gcc) into bin/libPatAlert.so.
 */
#include <stdio.h>

/* Shows the patient's alerts for the calling display area over the window hWnd; non-zero when shown. */
int PATALERT_PopUpPatientAlerts(long long hWnd, int lPatId, long long CallingDisplayArea)
{
	(void)hWnd;
	printf("Old program not present: the patient alerts of area %lld for patient %d\n", CallingDisplayArea, lPatId);
	fflush(stdout);
	return 0;
}
