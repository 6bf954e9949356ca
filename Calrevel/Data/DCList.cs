namespace Calrevel.Data
{
  using System;
  using System.Data;

  /// <summary>
  /// The rows of a query run by <see cref="DCEngine"/>, read one at a time.
  /// </summary>
  public class DCList : IDisposable
  {
    private readonly IDataReader _reader;

    internal DCList( IDataReader reader )
    {
      _reader = reader;
    }

    /// <summary>
    /// Moves to the next row.
    /// </summary>
    /// <returns><c>false</c> when there are no more rows.</returns>
    public bool MoveNext()
    {
      // Call once before the first FieldValue, since a reader starts before the first row.
      return _reader.Read();
    }

    /// <summary>
    /// Gets the value of the named field of the current row, or null for a NULL field.
    /// </summary>
    public object FieldValue( string fieldName )
    {
      object value = _reader[fieldName];
      // DBNull is turned into null, so callers test for null rather than DBNull.Value.
      return value == DBNull.Value ? null : value;
    }

    public void Dispose()
    {
      _reader.Dispose();
    }
  }
}
