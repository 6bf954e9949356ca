/*
 * Checks that DependencyTrackingSystemCacheStore removes an entry when a key it was set to depend
 * on is set again, and leaves all other entries in place. The tests also check that each such
 * removal is logged at debug level through a logger named after the store's full type name, and
 * that a null dependency list is refused. Logs is both the provider and the logger: it records the
 * name it was asked for and every formatted line.
 */
using System;
using System.Collections.Generic;
using Calrevel.Diagnostics.Logging;
using Calrevel.KeyValueStore;
using Xunit;

namespace Calrevel.Tests
{
    public class DependencyTrackingSystemCacheStoreTests
    {
        private class Logs : ILoggerProvider, ILogger
        {
            public readonly List<string> Lines = new List<string>();
            public string Name;

            public ILogger GetLogger(string name)
            {
                Name = name;
                return this;
            }

            public void Debug(string format, params object[] args)
            {
                Lines.Add(string.Format(format, args));
            }
        }

        [Fact]
        public void EntryGoesWhenAKeyItDependsOnChanges()
        {
            var logs = new Logs();
            var store = new DependencyTrackingSystemCacheStore(logs);
            store.Set("schemes", "all");
            store.Set("cinemas", "all");
            store.Set("price", 10m, new[] { "schemes" });
            // An empty dependency list is accepted and makes fee depend on nothing, so no later
            // Set removes it.
            store.Set("fee", 1m, new string[0]);

            // cinemas has no dependants yet, so changing it leaves price in place.
            store.Set("cinemas", "changed");
            Assert.Equal(10m, store.Get<decimal>("price"));

            store.Set("schemes", "changed");
            Assert.Null(store.Get("price"));
            Assert.Equal(1m, store.Get("fee"));
            Assert.Equal(typeof(DependencyTrackingSystemCacheStore).FullName, logs.Name);
            Assert.Equal(new[] { "Invalidating cache key due to dependent key change : price" }, logs.Lines);

            // Setting price again with cinemas replaces its dependency on schemes. Changing
            // schemes then leaves price at 12, and only changing cinemas removes it.
            store.Set("price", 11m, new[] { "schemes" });
            store.Set("price", 12m, new[] { "cinemas" });
            store.Set("schemes", "changed again");
            Assert.Equal(12m, store.Get("price"));
            store.Set("cinemas", "changed again");
            Assert.Null(store.Get("price"));
        }

        [Fact]
        public void NullDependentOnKeysIsRefused()
        {
            var store = new DependencyTrackingSystemCacheStore(new Logs());

            Assert.Throws<ArgumentNullException>(() => store.Set("price", 10m, null));
        }
    }
}
