/*
 * Checks SystemCacheStore's typed and untyped Set, Get, Remove and Clear. Also checks that
 * SerializationHelper round-trips a serializable object to bytes and back, and returns null for
 * null in both directions.
 */
using System;
using Calrevel.KeyValueStore;
using Xunit;

namespace Calrevel.Tests
{
    public class KeyValueStoreTests
    {
        [Serializable]
        public class Ticket
        {
            public string Film;
            public decimal Price;
        }

        [Fact]
        public void SystemCacheStoreSetsGetsRemovesAndClears()
        {
            var store = new SystemCacheStore();
            store.Set("seats", 120);
            store.Set("film", (object)"Alien");

            Assert.Equal(120, store.Get<int>("seats"));
            Assert.Equal("Alien", store.Get("film"));
            // Remove returns the value it removes, so the next Get on that key gives null.
            Assert.Equal(120, store.Remove<int>("seats"));
            Assert.Null(store.Get("seats"));
            Assert.Equal("Alien", store.Remove("film"));

            store.Set("film", "Heat");
            // Clear empties the whole store, so film is gone even though it was never removed on
            // its own.
            store.Clear();
            Assert.Null(store.Get("film"));
        }

        [Fact]
        public void SerializationHelperRoundTripsAndPassesNull()
        {
            var bytes = SerializationHelper.SerializeToByteArray(new Ticket { Film = "Alien", Price = 12.5m });

            var ticket = SerializationHelper.DeserializeFromByteArray<Ticket>(bytes);

            Assert.Equal("Alien", ticket.Film);
            Assert.Equal(12.5m, ticket.Price);
            Assert.Null(SerializationHelper.SerializeToByteArray(null));
            Assert.Null(SerializationHelper.DeserializeFromByteArray<Ticket>(null));
        }
    }
}
