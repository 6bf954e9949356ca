namespace Calrevel.Data
{
  using System;
  using System.Data;
  using Calrevel.Logging;

  /// <summary>
  /// Runs SQL statements over a database connection, logging the errors it meets.
  /// </summary>
  public class DCEngine
  {
    private readonly IDbConnection _connection;
    private readonly ILogger _logger;

    public DCEngine( IDbConnection connection, ILogger logger )
    {
      _connection = connection;
      _logger = logger;
    }

    /// <summary>
    /// Runs the query and hands back its rows in <paramref name="list"/>.
    /// </summary>
    /// <returns><c>true</c> if the query ran, else <c>false</c> (the error is logged).</returns>
    public bool GetList( string sql, ref DCList list )
    {
      try
      {
        // Opens only when not already open, so a connection left open by an earlier call is reused
        // as is.
        if ( _connection.State != ConnectionState.Open )
        {
          _connection.Open();
        }
        using ( IDbCommand command = _connection.CreateCommand() )
        {
          command.CommandText = sql;
          // The reader is handed to the list and stays open after the command is disposed; the
          // caller disposes the list to close it.
          list = new DCList( command.ExecuteReader() );
        }
        return true;
      }
      catch ( Exception ex )
      {
        _logger.WriteException( LogLevel.Error, ex, string.Format( "DCEngine.GetList failed for SQL: {0}", sql ) );
        return false;
      }
    }

    /// <summary>
    /// Gives the SQL Server string literal of <paramref name="value"/>: quoted, quotes doubled, NULL for null.
    /// </summary>
    public static string SQLServerStr( string value )
    {
      if ( value == null )
      {
        return "NULL";
      }
      // Example: O'Brien becomes 'O''Brien'.
      return string.Format( "'{0}'", value.Replace( "'", "''" ) );
    }
  }
}
