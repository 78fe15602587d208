/*
 * Stand-in for the native LCMdll library of the lab case manager, called by Rallato.PORep.ApptRecord.LabCase
 * (DllImport "LCMdll.dll", GetApptLabCaseStatus). The lab case manager is another program whose data this
 * project does not hold, so every appointment answers status 1 (NONE) and its status text is left as given.
 * Built by Rallato/Rallato.csproj (gcc) into bin/libLCMdll.so, the name Mono's DllImport looks for.
 */

/* Lab case status of the appointment: 1 = NONE, 2 = SCHEDULED, 3 = RECEIVED, 4 = IN-HOUSE. */
int GetApptLabCaseStatus(int ApptId, char **szStatusText)
{
	(void)ApptId;
	(void)szStatusText;
	return 1;
}
