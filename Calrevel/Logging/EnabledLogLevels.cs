using System;

namespace Calrevel.Logging
{
    /// <summary>
    /// Tells which log levels are enabled
    /// </summary>
    [Flags]
	public enum EnabledLogLevels 
	{
		/// <summary>
		/// No logging messages will be written
		/// </summary>
        Off = 0,
		/// <summary>
		/// Writes messages of Critical level only
		/// </summary>
		Critical = (int)LogLevel.Critical,
		/// <summary>
		/// Writes messages of Critical and Error levels
		/// </summary>
		Error = (int)(LogLevel.Critical | LogLevel.Error),
		/// <summary>
		/// Writes messages of Critical, Error, and Warning levels
		/// </summary>
		Warning = (int)(LogLevel.Critical | LogLevel.Error | LogLevel.Warning),
		/// <summary>
		/// Writes messages of Critical, Error, Warning, and Information levels
		/// </summary>
		Information = (int)(LogLevel.Critical | LogLevel.Error | LogLevel.Warning | LogLevel.Information),
		/// <summary>
		/// Writes messages of Critical, Error, Warning, Information, and Trace levels (all messages)
		/// </summary>
		Trace = (int)(LogLevel.Critical | LogLevel.Error | LogLevel.Warning | LogLevel.Information | LogLevel.Trace),

		/// <summary>
		/// Writes messages of Critical, Error, Warning, Information, and Trace levels (all messages)
		/// </summary>
		All = -1
	}
}
