/*
 * Declares typed readers over keyed values. Each value type comes in several forms: a plain
 * getter, an OrNull variant returning a nullable, and an OrDefault variant taking a fallback for a
 * key that is not found. The list readers split a single stored value on a separator that the
 * caller supplies.
 */
using System.Collections.Generic;

namespace Calrevel.Utilities.UntypedLookup
{
    /// <summary>
    /// An interface modelling a typesafe semantic helper onto an <c>IUntypedLookup</c>. Methods are named semantically for strings, lists of strings, and so forth.
    /// </summary>
    public interface ITypedNameValueLookup
    {
        string GetString(string key);
        string GetStringOrDefault(string key, string defaultIfNotFound);
        
        bool? GetBooleanOrNull(string key);
        bool GetBoolean(string key);
        bool GetBooleanOrDefault(string key, bool defaultIfNotFound);
        
        int? GetInt32OrNull(string key);
        int GetInt32(string key);
        int GetInt32OrDefault(string key, int defaultValueIfNotSet);
        
        /// <summary>
        /// In the list readers the separator parameter comes first and the key second, the reverse
        /// of the key-first order of the single-value readers.
        /// </summary>
        List<string> GetCharSeparatedListString(char separatorChar, string key);
        List<string> GetCharSeparatedListString(char separatorChar, string key, List<string> defaultIfNotFound);

        List<int> GetCharSeparatedListInt32(char separatorChar, string key);
        List<int> GetCharSeparatedListInt32(char separatorChar, string key, List<int> defaultIfNotFound);
        List<int> GetCharSeparatedListInt32WithRangeExpansion(char separatorChar, string key);
        List<int> GetCharSeparatedListInt32WithRangeExpansion(char separatorChar, string key, List<int> defaultIfNotFound);
    }
}
