namespace Calrevel.Diagnostics.Logging
{
	/// <summary>
	/// Provides a common interface for logging framework classes.
	/// </summary>
	public interface ILogger
	{
		/// <summary>
		/// Writes the specified formatted message to the log at debug level.
		/// </summary>
		void Debug(string format, params object[] args);
	}
}
