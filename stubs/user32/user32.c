/* Stand-in for Windows' user32.dll: only GetSystemMetrics, which ContactName.Full calls.
   No metric is known here, so every index answers 0. The build compiles this into the
   user32.dll that the runtime probes for (see ZALRELIN.Device/ZALRELIN.Device.csproj). */
int GetSystemMetrics(int nIndex)
{
	(void)nIndex;
	return 0;
}
