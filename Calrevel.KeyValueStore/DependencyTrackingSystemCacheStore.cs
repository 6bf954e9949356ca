/*
 * Extends the in-memory store so that an entry can depend on other keys, and the entry is removed
 * when any of those keys changes in the cache. Set builds a change monitor over the dependency
 * keys and stores it by key. The monitor's callback removes both the entry and its monitor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calrevel.Diagnostics.Logging;

using System.Runtime.Caching;

namespace Calrevel.KeyValueStore
{
    public class DependencyTrackingSystemCacheStore : SystemCacheStore, IKeyValueStoreExtended
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Holds at most one live monitor per dependent key, replaced on the next Set for that key
        /// or dropped when it fires.
        /// </summary>
        private readonly Dictionary<string, ChangeMonitor> _changeMonitors = new Dictionary<string, ChangeMonitor>();

        public DependencyTrackingSystemCacheStore(ILoggerProvider loggerProvider)
        {
            _logger = loggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);
        }

        public void Set<T>(string key, T value, string[] dependentOnKeys, CacheItemPolicy policy = null)
        {
            if (dependentOnKeys == null)
                throw new ArgumentNullException("dependentOnKeys");

            if (policy == null)
                policy = new CacheItemPolicy();

            ChangeMonitor previousMonitor;
            // Disposing the old monitor stops its callback from removing the value being set now.
            if (_changeMonitors.TryGetValue(key, out previousMonitor))
                previousMonitor.Dispose();

            if (dependentOnKeys.Length > 0)
            {
                CacheEntryChangeMonitor changeMonitor = Cache.CreateCacheEntryChangeMonitor(dependentOnKeys);
                // The monitor is not added to the policy, so the entry's own expiry still follows
                // only the policy.
                changeMonitor.NotifyOnChanged(delegate(object state)
                {
                    _logger.Debug("Invalidating cache key due to dependent key change : {0}", key);
                    Remove(key);
                    _changeMonitors.Remove(key);
                });

                _changeMonitors[key] = changeMonitor;
            }

            Cache.Set(key, value, policy);
        }
    }
}
