using System;
using System.Diagnostics;

namespace ZALRELIN.Common.Log
{
	public enum LogerLevel
	{
		Critical,
	}

	/// <summary>
	/// Writes one log line through Trace, so it reaches every listener that AppDelegate set up.
	/// </summary>
	public static class Loger
	{
		public static void WriteLine (string message, LogerLevel level)
		{
			Trace.WriteLine (String.Format ("[{0}] {1}", level, message));
		}
	}
}
