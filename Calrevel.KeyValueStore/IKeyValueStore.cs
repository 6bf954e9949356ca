/*
 * Defines a key-value store with connect, clear, and typed and untyped set, get and remove. The
 * extended form adds a Set whose entry is tied to other keys.
 */
using System.Runtime.Caching;

namespace Calrevel.KeyValueStore
{
    public interface IKeyValueStore
    {
        void Connect(string server = null, string store = null, string username = null, string password = null, bool integratedSecurity = false);
        void Clear();
        void Set<T>(string key, T value, CacheItemPolicy policy = null);
        void Set(string key, object value, CacheItemPolicy policy = null);
        T Get<T>(string key);
        object Get(string key);
        T Remove<T>(string key);
        object Remove(string key);
    }

    public interface IKeyValueStoreExtended : IKeyValueStore
    {
        /// <summary>
        /// dependentOnKeys lists the keys whose change invalidates this entry.
        /// </summary>
        void Set<T>(string key, T value, string[] dependentOnKeys, CacheItemPolicy policy = null);
    }
}
