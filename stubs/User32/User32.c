/* Stand-in for the Windows user32.dll help call of the chart (ChartForm.WinHelp): there is no
 * WinHelp viewer here, so the call shows nothing and reports failure (FALSE), as WinHelp does
 * when it cannot start. Built into bin/libuser32.so, the file Mono's DllImport of "user32.dll"
 * finds there. */
int WinHelp(void *hWndMain, const char *lpszHelp, unsigned int uCommand, unsigned int dwData)
{
	return 0;
}
