using System;

namespace Calrevel.Logging
{
	/// <summary>
	/// Provides a common interface for logging framework classes.
	/// </summary>
	[Obsolete("Note that this has been superseeded by the Calrevel.Diagnostics.Logging.ILogger and should not be used. Please transition code to that...")]
	public interface ILogger : IDisposable
	{
		/// <summary>
		/// Gets or sets the log level.
		/// </summary>
		EnabledLogLevels Level { get; set; }

		/// <summary>
		/// Writes the entry to the log.
		/// </summary>
		void Write(LogLevel severity, string message);

		/// <summary>
		/// Writes the specified formatted message to the log.
		/// </summary>
		void WriteFormatted(LogLevel severity, string message, params object[] messageParams);

		/// <summary>
		/// Writes the exception to the log.
		/// </summary>
		void WriteException(LogLevel severity, Exception ex, string message, bool includeStackTrace = true);

		/// <summary>
		/// Flushes any pending messages.
		/// </summary>
		void Flush();
	}
}
