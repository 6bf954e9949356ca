/*
 * Serves all cinema groups from the shared key-value store under one fixed key, loading them from
 * the wrapped repository on a miss and keeping them for four hours; lookups by id scan that cached
 * set.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using Calrevel.KeyValueStore;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine.Repositories
{
    public class CachedCinemaGroupRepository : ICinemaGroupRepository
    {
        public static CacheItemPolicy CachingPolicy
        {
            get { return new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddHours(4) }; }
        }

        public const string CacheKey = "CINEMA_GROUP_FOR_PRICE_SCHEMES";

        private readonly ICinemaGroupRepository _repository;
        private readonly IKeyValueStore _cache;

        public CachedCinemaGroupRepository(ICinemaGroupRepository repository, IKeyValueStore cache)
        {
            _repository = repository;
            _cache = cache;
        }

        public CinemaGroup GetById(string cinemaGroupHopk)
        {
            // Goes through GetAll, so an id lookup also fills or uses the cache; an unknown id
            // gives null.
            return GetAll().FirstOrDefault(c => c.Id == cinemaGroupHopk);
        }

        public IQueryable<CinemaGroup> GetAll()
        {
            IQueryable<CinemaGroup> cachedCinemaGroups = _cache.Get<IQueryable<CinemaGroup>>(CacheKey);
            if (cachedCinemaGroups != null)
            {
                return cachedCinemaGroups;
            }

            // A null result is replaced by an empty set, so the stored value is never null.
            var cinemaGroups = _repository.GetAll() ?? Enumerable.Empty<CinemaGroup>().AsQueryable();
            _cache.Set(CacheKey, cinemaGroups, CachingPolicy);
            return cinemaGroups;
        }
    }
}
