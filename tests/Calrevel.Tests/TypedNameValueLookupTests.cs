/*
 * Checks TypedNameValueLookup reading typed values through NameValueCollectionUntypedLookup from a
 * fixed NameValueCollection. The fixture has one entry per case: padded text, several boolean
 * spellings, numbers, a list with an empty item, a list with a non-number, ranges, an enum name,
 * the unparsable "maybe" and an empty string. Plain Get methods throw on missing keys or bad
 * values, OrNull methods return null, and OrDefault methods return the fallback given.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Calrevel.Logging;
using Calrevel.Utilities.UntypedLookup;
using Xunit;

namespace Calrevel.Tests
{
    public class TypedNameValueLookupTests
    {
        private readonly TypedNameValueLookup _lookup = new TypedNameValueLookup(new NameValueCollectionUntypedLookup(new NameValueCollection
        {
            { "name", " Calrevel " }, { "yes", "y" }, { "no", "No" }, { "one", "1" }, { "bad", "maybe" }, { "empty", "" },
            { "count", "42" }, { "price", "12.50" }, { "list", "a, b,,c" }, { "ints", "1,x,3" }, { "ranges", "1-3, 7" }, { "level", "warning" }
        }));

        [Fact]
        public void StringsAndBooleansAreRead()
        {
            // GetString returns the value untouched, spaces included, while GetStringOrDefault
            // returns it trimmed.
            Assert.Equal(" Calrevel ", _lookup.GetString("name"));
            Assert.Equal("Calrevel", _lookup.GetStringOrDefault("name", "d"));
            Assert.Equal("d", _lookup.GetStringOrDefault("missing", "d"));
            // "y", "No" and "1" are all read as booleans, so the match takes short forms and mixed
            // case.
            Assert.True(_lookup.GetBoolean("yes"));
            Assert.False(_lookup.GetBoolean("no"));
            Assert.True(_lookup.GetBoolean("one"));
            Assert.Null(_lookup.GetBooleanOrNull("bad"));
            Assert.True(_lookup.GetBooleanOrDefault("missing", true));
        }

        [Fact]
        public void NumbersListsRangesAndEnumsAreRead()
        {
            Assert.Equal(42, _lookup.GetInt32("count"));
            Assert.Null(_lookup.GetInt32OrNull("bad"));
            Assert.Equal(5, _lookup.GetInt32OrDefault("missing", 5));
            Assert.Equal(12.50m, _lookup.GetDecimal("price"));
            // The default is used for an unparsable value as well as for a missing key.
            Assert.Equal(3m, _lookup.GetDecimalOrDefault("bad", 3));
            // "a, b,,c" gives a, b, c: items are trimmed and the empty item is dropped.
            Assert.Equal(new[] { "a", "b", "c" }, _lookup.GetCharSeparatedListString(',', "list"));
            // "1,x,3" gives 1 and 3: an item that is not a number is skipped instead of failing
            // the whole list.
            Assert.Equal(new[] { 1, 3 }, _lookup.GetCharSeparatedListInt32(',', "ints"));
            // "1-3, 7" expands to 1, 2, 3, 7; the range includes both ends.
            Assert.Equal(new[] { 1, 2, 3, 7 }, _lookup.GetCharSeparatedListInt32WithRangeExpansion(',', "ranges"));
            var fallback = new List<int> { 9 };
            // Assert.Same shows the fallback list object itself is returned for a missing key.
            Assert.Same(fallback, _lookup.GetCharSeparatedListInt32WithRangeExpansion(',', "missing", fallback));
            // The lower-case "warning" still maps to LogLevel.Warning.
            Assert.Equal(LogLevel.Warning, _lookup.GetEnumValue<LogLevel>("level"));
            Assert.Equal(LogLevel.Trace, _lookup.GetEnumValueOrDefault("bad", LogLevel.Trace));
        }

        [Fact]
        public void MissingKeysAndBadValuesAreRefused()
        {
            Assert.Throws<TypedNameValueLookup.LookupKeyNotFoundException>(() => _lookup.GetString("missing"));
            // An empty value counts as a missing key, so GetInt32 throws the not-found error
            // rather than the invalid-value one.
            Assert.Throws<TypedNameValueLookup.LookupKeyNotFoundException>(() => _lookup.GetInt32("empty"));
            Assert.Throws<TypedNameValueLookup.InvalidTypeValueException>(() => _lookup.GetBoolean("bad"));
            Assert.Throws<TypedNameValueLookup.InvalidTypeValueException>(() => _lookup.GetInt32("bad"));
            Assert.Throws<TypedNameValueLookup.InvalidTypeValueException>(() => _lookup.GetDecimal("bad"));
            Assert.Throws<TypedNameValueLookup.InvalidTypeValueException>(() => _lookup.GetEnumValue<LogLevel>("bad"));
        }
    }
}
