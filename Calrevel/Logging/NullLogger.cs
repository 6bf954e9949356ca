/*
 * Logger that discards everything: every write, Flush and Dispose does nothing. Level is only
 * stored, never read by this class, so setting it has no effect on output.
 */
using Calrevel.Logging;

namespace Calrevel.Logging
{
  public class NullLogger : ILogger
  {
    public EnabledLogLevels Level { get; set; }

    public void Write( LogLevel severity, string message )
    {
    }

    public void WriteFormatted( LogLevel severity, string message, params object[] messageParams )
    {
    }

    public void WriteException( LogLevel severity, System.Exception ex, string message, bool includeStackTrace = true )
    {
    }

    public void Flush()
    {
    }

    public void Dispose()
    {
    }
  }
}
