/*
 * Implements the store over a MemoryCache with a random name, so each instance gets its own cache.
 * Connect does nothing, and Clear swaps in a fresh cache.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Caching;

namespace Calrevel.KeyValueStore
{
    public class SystemCacheStore : IKeyValueStore
    {
        /// <summary>
        /// Protected so the dependency-tracking subclass can create change monitors on this same
        /// cache.
        /// </summary>
        protected MemoryCache Cache = new MemoryCache(Guid.NewGuid().ToString());

        public MemoryCache MemoryCache { get { return Cache; } }

        public void Connect(string server, string store, string username = null, string password = null,
            bool integratedSecurity = false)
        {
        }

        public void Clear()
        {
            // Disposing and replacing the cache empties it at once, and a MemoryCache reference
            // obtained earlier still points to the disposed instance.
            Cache.Dispose();
            Cache = new MemoryCache(Guid.NewGuid().ToString());
        }

        public void Set<T>(string key, T value, CacheItemPolicy policy = null)
        {
            Set(key, (object)value, policy);
        }

        public void Set(string key, object value, CacheItemPolicy policy = null)
        {
            Cache.Set(key, value, policy);
        }

        public object Get(string key)
        {
            return Cache.Get(key);
        }

        public T Get<T>(string key)
        {
            // A missing key yields null, which casts only to reference or nullable types, so for
            // other value types the unboxing throws.
            return (T)Get(key);
        }

        public T Remove<T>(string key)
        {
            return (T)Cache.Remove(key);
        }

        public object Remove(string key)
        {
            return Cache.Remove(key);
        }

    }
}
