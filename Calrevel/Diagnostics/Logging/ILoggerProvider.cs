namespace Calrevel.Diagnostics.Logging
{
	/// <summary>
	/// Hands out the <see cref="ILogger"/> of a named source.
	/// </summary>
	public interface ILoggerProvider
	{
		/// <summary>
		/// Gets the logger for the source with the given name.
		/// </summary>
		ILogger GetLogger(string name);
	}
}
