/*
 * Checks a group of small helpers: card-number masking, sorting items into runs of consecutive
 * keys and into grid rows, order-insensitive multiset comparison, and URL joining. It also covers
 * a keyed collection, a stop watch that must be started before it is read, in-place list
 * shuffling, and reflection and expression-name helpers. Film is a small model with an
 * obsolete-marked string, a nested Film and an int, used by the collection and expression tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Calrevel.Extensions;
using Calrevel.Security;
using Calrevel.Utilities;
using Xunit;

namespace Calrevel.Tests
{
    public class UtilitiesTests
    {
        public class Film
        {
            /// <summary>
            /// Obsolete on Code, and its absence on Sequel, is what the HasAttribute checks test
            /// against.
            /// </summary>
            [Obsolete]
            public string Code { get; set; }
            public Film Sequel { get; set; }
            public int Seats { get; set; }
        }

        [Fact]
        public void PciCardMaskerKeepsTheFirstSixAndLastFourDigits()
        {
            var masker = new PciCardMasker();

            // In 4111111111111111 the first six and last four digits stay and the middle six
            // become x.
            Assert.Equal("Paid with 411111xxxxxx1111 today", masker.CleanString("Paid with 4111111111111111 today"));
            // Dashes stay in place and only digits are counted. Of 5500-0000-0000-0004, digits 7
            // to 12 are masked, giving 5500-00xx-xxxx-0004.
            Assert.Equal("Card 5500-00xx-xxxx-0004", masker.CleanString("Card 5500-0000-0000-0004"));
            // Short numbers such as seat counts are left alone.
            Assert.Equal("Seat 12 for 2 people", masker.CleanString("Seat 12 for 2 people"));
            Assert.Equal("545454xxxxxx5454 was declined", masker.CleanString("5454545454545454 was declined"));
            Assert.Equal("Cards 411111xxxxxx1111 510510xxxxxx5100 on file", masker.CleanString("Cards 4111111111111111 5105105105105100 on file"));
            // This 16-digit run after a pipe comes back unchanged, so not every 16-digit run is
            // masked.
            Assert.Equal("Booking|1234567890123456", masker.CleanString("Booking|1234567890123456"));
        }

        [Fact]
        public void CollectionsAreGroupedIntoRunsAndGridRows()
        {
            // The items are ordered by key before grouping: 7 comes last in the input yet joins 8
            // and 9 as 7,8,9, and 1 forms a run on its own.
            var runs = new[] { 1, 3, 4, 5, 8, 9, 12, 13, 7 }.GroupContiguously(i => i);
            // Five items at two per row give rows 1,2 and 3,4 and a short last row holding 5.
            var rows = new List<int> { 1, 2, 3, 4, 5 }.MakeGridRows(2);

            Assert.Equal(new[] { "1", "3,4,5", "7,8,9", "12,13" }, runs.Select(r => string.Join(",", r)));
            Assert.Equal(new[] { "1,2", "3,4", "5" }, rows.Select(r => string.Join(",", r)));
            // An empty list with zero columns returns no rows instead of throwing. A list with one
            // item and zero columns throws an ArgumentException naming columnsPerRow.
            Assert.Empty(new List<int>().MakeGridRows(0));
            Assert.Equal("columnsPerRow", Assert.Throws<ArgumentException>(() => new List<int> { 1 }.MakeGridRows(0)).ParamName);
            Assert.Throws<ArgumentNullException>(() => ((int[])null).GroupContiguously(i => i));
        }

        [Fact]
        public void MultiSetComparerIgnoresOrderButCountsRepeatsAndNulls()
        {
            var comparer = new MultiSetComparer<string>();

            // Order is ignored, but each repeat counts and null counts as an item.
            Assert.True(comparer.Equals(new[] { "a", "b", "b", null }, new List<string> { "b", null, "a", "b" }));
            Assert.False(comparer.Equals(new[] { "a", "b", "b" }, new[] { "a", "a", "b" }));
            // Same length but different contents: a null does not match a second "a".
            Assert.False(comparer.Equals(new[] { "a", null }, new[] { "a", "a" }));
            // A lazy Where sequence with fewer items still compares as different from a longer
            // array.
            Assert.False(comparer.Equals(new[] { "a" }.Where(x => true), new[] { "a", "b" }));
            Assert.True(comparer.Equals(null, null));
            // Two nulls are equal, but an empty sequence does not equal null.
            Assert.False(comparer.Equals(new string[0], null));
            // The hash ignores order, which matches Equals so the comparer can key a dictionary.
            Assert.Equal(comparer.GetHashCode(new[] { "x", "y" }), comparer.GetHashCode(new[] { "y", "x" }));
            Film first = new Film(), second = new Film();
            // Film keeps reference equality, so the key is found only because the lookup list
            // holds the same two instances, here in the other order.
            var films = new Dictionary<IEnumerable<Film>, int>(new MultiSetComparer<Film>()) { { new[] { first, second }, 1 } };
            Assert.Equal(1, films[new List<Film> { second, first }]);
        }

        [Fact]
        public void UrlsGetOneTrailingSlash()
        {
            // AppendPageToUrl inserts the slash between base and page when the base lacks one.
            Assert.Equal("http://cinema/tickets/buy.aspx", UrlUtilities.AppendPageToUrl("buy.aspx", "http://cinema/tickets"));
            // An existing trailing slash is not doubled.
            Assert.Equal("http://cinema/", UrlUtilities.AddTrailingSlashToUrl("http://cinema/"));
        }

        [Fact]
        public void ConcreteKeyedCollectionFindsItemsByTheirKey()
        {
            // The constructor's key selector reads Code, and the indexer and Contains look items
            // up by that key.
            var films = new ConcreteKeyedCollection<string, Film>(f => f.Code) { new Film { Code = "F1" }, new Film { Code = "F2" } };

            Assert.Equal("F2", films["F2"].Code);
            Assert.False(films.Contains("F3"));
            Assert.Throws<ArgumentNullException>(() => new ConcreteKeyedCollection<string, Film>(null));
        }

        [Fact]
        public void StopWatchMeasuresOnlyOnceStarted()
        {
            var watch = new StopWatch();

            // Reading Elapsed before Start throws; Start returns the watch, so Stop can be
            // chained.
            Assert.Throws<InvalidOperationException>(() => watch.Elapsed);
            watch.Start().Stop();
            var elapsed = watch.Elapsed;
            Assert.True(elapsed >= TimeSpan.Zero);
            // Once stopped, Elapsed stays fixed between reads.
            Assert.Equal(elapsed, watch.Elapsed);
            Thread.Sleep(20);
            // A stopped watch can be started again, and Elapsed can be read while it runs.
            Assert.True(watch.Start().Elapsed >= TimeSpan.Zero);
        }

        [Fact]
        public void ShuffleKeepsTheSameItems()
        {
            var seats = Enumerable.Range(1, 50).ToList();

            // Shuffle reorders the list in place; the check below shows it keeps all 50 values.
            seats.Shuffle();

            Assert.Equal(Enumerable.Range(1, 50), seats.OrderBy(s => s));

            var orders = Enumerable.Range(0, 10).Select(i => Enumerable.Range(1, 50).ToList()).ToList();
            orders.ForEach(order => order.Shuffle());
            // Ten independent shuffles of 50 items are all expected to differ; with 50! possible
            // orders a repeat is very unlikely.
            Assert.Equal(10, orders.Select(order => string.Join(",", order)).Distinct().Count());
        }

        [Fact]
        public void NumericTextAttributesAndLambdaNamesAreRecognised()
        {
            var sessions = 3;

            Assert.True('7'.IsNumeric());
            Assert.False('x'.IsNumeric());
            Assert.True("12.5".IsNumeric());
            Assert.False("12a".IsNumeric());
            // A null string is not numeric rather than throwing.
            Assert.False(((string)null).IsNumeric());
            Assert.True(typeof(Film).GetProperty("Code").HasAttribute(typeof(ObsoleteAttribute)));
            Assert.False(typeof(Film).GetProperty("Sequel").HasAttribute(typeof(ObsoleteAttribute)));
            Assert.Equal("Code", LambdaExpressionUtilities.GetPropertyName<string, Film>(f => f.Code));
            // A lambda that does more than read one property is refused with an ArgumentException.
            Assert.Throws<ArgumentException>(() => LambdaExpressionUtilities.GetPropertyName<string, Film>(f => f.Code + "!"));
            // A nested property access is written with dots, giving Sequel.Code.
            Assert.Equal("Sequel.Code", LambdaExpressionUtilities.GetPropertyExpressionAsString<Film>(f => f.Sequel.Code));
            Assert.Equal("Seats", LambdaExpressionUtilities.GetPropertyExpressionAsString<Film>(f => f.Seats));
            // A lambda reading a captured local yields that variable's name.
            Assert.Equal("sessions", LambdaExpressionUtilities.GetVariableName(() => sessions));
        }
    }
}
