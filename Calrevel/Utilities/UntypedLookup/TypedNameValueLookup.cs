/*
 * Reads values by key from an IUntypedLookup and converts them to strings, booleans, Int32s,
 * decimals, separated lists and enums. Most types come in up to three forms. The strict form
 * throws LookupKeyNotFoundException when the value is missing, empty or not a string, and
 * InvalidTypeValueException when it will not convert. The other two are an OrNull form and a form
 * taking a default. Reads go through GetRawValueOrFail, which returns the raw text, or
 * GetRawValueOrNull, which trims it, so strict and lenient forms can disagree on whitespace-only
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Calrevel.Utilities.UntypedLookup
{
    public class TypedNameValueLookup : ITypedNameValueLookup
    {
        public class LookupKeyNotFoundException : Exception
        {
            public LookupKeyNotFoundException(string key)
                : base(string.Format("Key {0} not found", key))
            {

            }
        }

        public class InvalidTypeValueException : Exception
        {
            public InvalidTypeValueException(string key, string typeExpected, string value)
                : base(string.Format("Key {0} found but with invalid {1} value {2}", key, typeExpected, value))
            {

            }
        }

        private readonly IUntypedLookup _lookup;

        public TypedNameValueLookup(IUntypedLookup lookup)
        {
            _lookup = lookup;
        }

        /// <summary>
        /// Returns the untrimmed value. Whitespace-only text passes, because only null or empty is
        /// rejected.
        /// </summary>
        public string GetString(string key)
        {
            return GetRawValueOrFail(key);
        }

        /// <summary>
        /// Trims first, so a missing, empty or whitespace-only value yields the default.
        /// </summary>
        public string GetStringOrDefault(string key, string defaultIfNotFound)
        {
            var stringValue = GetRawValueOrNull(key);

            return string.IsNullOrEmpty(stringValue) ? defaultIfNotFound : stringValue;
        }

        public bool? GetBooleanOrNull(string key)
        {
            var stringValue = GetRawValueOrNull(key);
            if (string.IsNullOrEmpty(stringValue))
                return null;

            // Accepts true/y/yes/1 and false/n/no/0 in any case after trimming; any other text,
            // such as "on", gives null.
            var stringLower = stringValue.ToLowerInvariant();
            if (stringLower == "true" || stringLower == "y" || stringLower == "yes" || stringLower == "1")
                return true;

            if (stringLower == "false" || stringLower == "n" || stringLower == "no" || stringLower == "0")
                return false;

            return null;
        }

        public bool GetBoolean(string key)
        {
            var boolean = GetBooleanOrNull(key);
            if (!boolean.HasValue)
            {
                // When the key is missing, GetString throws LookupKeyNotFoundException here before
                // the type exception is built. Otherwise an unrecognised value such as "maybe"
                // throws InvalidTypeValueException.
                throw new InvalidTypeValueException(key, typeof(bool).ToString(), GetString(key));
            }
            return boolean.Value;
        }

        public bool GetBooleanOrDefault(string key, bool defaultIfNotFound)
        {
            var boolean = GetBooleanOrNull(key);
            return boolean.HasValue ? boolean.Value : defaultIfNotFound;
        }

        public int? GetInt32OrNull(string key)
        {
            var stringValue = GetRawValueOrNull(key);

            int result;
            // int.TryParse fails on null, so a missing key and a non-numeric value both give null.
            return !int.TryParse(stringValue, out result) ? (int?)null : result;
        }

        public int GetInt32(string key)
        {
            // A missing or empty value throws LookupKeyNotFoundException; text that is not an
            // integer, such as "12.5", throws InvalidTypeValueException.
            var stringValue = GetString(key);

            int result;
            if (!int.TryParse(stringValue, out result))
            {
                throw new InvalidTypeValueException(key, "Int32", stringValue);
            }

            return result;
        }

        public int GetInt32OrDefault(string key, int defaultValueIfNotSet)
        {
            var stringValue = GetStringOrDefault(key, string.Empty);

            int result;
            // Missing and unparsable values both fall back to the default.
            return !int.TryParse(stringValue, out result) ? defaultValueIfNotSet : result;
        }

        public decimal? GetDecimalOrNull(string key)
        {
            var stringValue = GetRawValueOrNull(key);

            decimal result;
            // decimal.TryParse uses the current culture, so the accepted decimal separator follows
            // that culture.
            return !decimal.TryParse(stringValue, out result) ? (decimal?)null : result;
        }

        public decimal GetDecimal(string key)
        {
            var stringValue = GetString(key);

            decimal result;
            if (!decimal.TryParse(stringValue, out result))
            {
                throw new InvalidTypeValueException(key, "Decimal", stringValue);
            }

            return result;
        }

        /// <summary>
        /// The default is an int, widened to decimal when it is returned.
        /// </summary>
        public decimal GetDecimalOrDefault(string key, int defaultValueIfNotSet)
        {
            var stringValue = GetStringOrDefault(key, string.Empty);

            decimal result;
            return !decimal.TryParse(stringValue, out result) ? defaultValueIfNotSet : result;
        }

        /// <summary>
        /// Throws on a missing value, then splits, trims each part and drops empty parts. For
        /// example, "a, ,b," gives [a, b], and "  " gives an empty list.
        /// </summary>
        public List<string> GetCharSeparatedListString(char separatorChar, string key)
        {
            var stringValue = GetRawValueOrFail(key);
            var listParts = stringValue.Split(separatorChar);
            var returnList = new List<string>();
            foreach (string listPart in listParts)
            {
                var thisListPart = listPart.Trim();
                if (!string.IsNullOrEmpty(thisListPart))
                    returnList.Add(thisListPart);
            }
            return returnList;
        }

        public List<string> GetCharSeparatedListString(char separatorChar, string key, List<string> defaultIfNotFound)
        {
            var stringValue = GetRawValueOrNull(key);

            // The value is read here to test for blankness and read again by the strict overload.
            // After trimming, whitespace-only counts as missing and returns the default.
            return string.IsNullOrEmpty(stringValue) ? defaultIfNotFound : GetCharSeparatedListString(separatorChar, key);
        }

        public List<int> GetCharSeparatedListInt32(char separatorChar, string key)
        {
            // Called only so that a missing key throws before the list is built.
            GetRawValueOrFail(key);

            var stringList = GetCharSeparatedListString(separatorChar, key);
            var returnList = new List<int>();
            int resultInt;
            foreach (var stringListItem in stringList)
            {
                // Parts that are not integers are skipped silently: "1,x,3" gives [1, 3].
                if (int.TryParse(stringListItem, out resultInt))
                    returnList.Add(resultInt);
            }
            return returnList;
        }

        public List<int> GetCharSeparatedListInt32(char separatorChar, string key, List<int> defaultIfNotFound)
        {
            var stringValue = GetRawValueOrNull(key);

            return string.IsNullOrEmpty(stringValue) ? defaultIfNotFound : GetCharSeparatedListInt32(separatorChar, key);
        }

        public List<int> GetCharSeparatedListInt32WithRangeExpansion(char separatorChar, string key)
        {
            GetRawValueOrFail(key);

            var stringList = GetCharSeparatedListString(separatorChar, key);
            var returnList = new List<int>();
            int resultInt;
            foreach (var stringListItem in stringList)
            {
                // A part made of two unsigned digit runs joined by a hyphen is a range, so "1-3,7"
                // gives [1, 2, 3, 7]. A reversed range such as "5-3" adds nothing, and "-3" fails
                // the pattern and is parsed as the single value -3.
                if (Regex.IsMatch(stringListItem, @"^(\d+)-(\d+)$"))
                {
                    var hyphenPosition = stringListItem.IndexOf("-", StringComparison.Ordinal);
                    var lowerValue = stringListItem.Substring(0, hyphenPosition);
                    var upperValue = stringListItem.Substring(hyphenPosition + 1);
                    int resultLowerValue;
                    int resultUpperValue;
                    // A bound too large for int fails to parse, so that range is skipped.
                    if (int.TryParse(lowerValue, out resultLowerValue) && int.TryParse(upperValue, out resultUpperValue))
                    {
                        for (int x = resultLowerValue; x <= resultUpperValue; x++)
                        {
                            returnList.Add(x);
                        }
                    }
                }
                else if (int.TryParse(stringListItem, out resultInt))
                {
                    returnList.Add(resultInt);
                }
            }
            return returnList;
        }

        public List<int> GetCharSeparatedListInt32WithRangeExpansion(char separatorChar, string key, List<int> defaultIfNotFound)
        {
            var stringValue = GetRawValueOrNull(key);

            return string.IsNullOrEmpty(stringValue) ? defaultIfNotFound : GetCharSeparatedListInt32WithRangeExpansion(separatorChar, key);
        }

        public T GetEnumValue<T>(string key)
        {
            var stringValue = GetString(key);

            try
            {
                // Member names are matched first, ignoring case; Enum.Parse then handles the rest,
                // such as numeric text or comma-joined flag names.
                var values = Enum.GetValues(typeof(T));
                foreach (var t in values)
                {
                    if (t.ToString().Equals(stringValue, StringComparison.OrdinalIgnoreCase))
                    {
                        return (T)t;
                    }
                }

                return (T)Enum.Parse(typeof(T), stringValue);
            }
            catch (Exception)
            {
                // Any failure inside the try, including T not being an enum type, becomes
                // InvalidTypeValueException. A missing key has already thrown
                // LookupKeyNotFoundException above.
                throw new InvalidTypeValueException(key, typeof(T).ToString(), GetString(key));
            }
        }

        public T GetEnumValueOrDefault<T>(string key, T defaultValue)
        {
            // A missing or blank value is replaced by the default's own name, which then matches
            // and returns the default. Unparsable text also returns the default.
            var stringValue = GetStringOrDefault(key, defaultValue.ToString());

            try
            {
                var values = Enum.GetValues(typeof(T));
                foreach (var t in values)
                {
                    if (t.ToString().Equals(stringValue, StringComparison.OrdinalIgnoreCase))
                    {
                        return (T)t;
                    }
                }

                return (T)Enum.Parse(typeof(T), stringValue);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }


        private string GetRawValueOrFail(string key)
        {
            // A stored value that is not a string counts as missing, as does an empty string; the
            // value is returned untrimmed.
            var stringValue = _lookup.LookupValue(key) as string;

            if (string.IsNullOrEmpty(stringValue))
            {
                throw new LookupKeyNotFoundException(key);
            }

            return stringValue;
        }

        private string GetRawValueOrNull(string key)
        {
            var stringValue = _lookup.LookupValue(key) as string;

            // Unlike GetRawValueOrFail, this trims, so callers can treat whitespace-only text as
            // empty.
            return stringValue == null ? null : stringValue.Trim();
        }
    }
}
