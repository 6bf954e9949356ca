namespace Calrevel.Logging
{
    /// <summary>
    /// Values that represent log levels.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Log level for "very high" level critical failures such as authentication and database connections where the application cannot starup or operate properly. 
        /// </summary>
        Critical = 1,
        /// <summary>
        /// Log lovel that represents an error.
        /// </summary>
        Error = 2,
        /// <summary>
        /// Log level that represents a warning
        /// </summary>
        Warning = 4,
        /// <summary>
        /// Log level that represents an informational message
        /// </summary>
        Information = 8,
        /// <summary>
        /// Log level that represents a debug or trace message
        /// </summary>
        Trace = 16
    }
}
