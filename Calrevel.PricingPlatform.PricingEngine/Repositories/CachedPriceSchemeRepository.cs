/*
 * Serves all price schemes from the shared key-value store under one fixed key, calling the
 * wrapped repository only when the key is absent and storing the result for four hours.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using Calrevel.KeyValueStore;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine.Repositories
{
    public class CachedPriceSchemeRepository : IPriceSchemeRepository
    {
        public static CacheItemPolicy CachingPolicy
        {
            // A fresh policy per read makes expiry four hours after each Set, not after startup.
            get { return new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddHours(4) }; }
        }

        public const string CacheKey = "PRICE_SCHEMES_FOR_OPEN_SESSIONS";

        private readonly IPriceSchemeRepository _repository;
        private readonly IKeyValueStore _cache;

        public CachedPriceSchemeRepository(IPriceSchemeRepository repository, IKeyValueStore cache)
        {
            _repository = repository;
            _cache = cache;
        }

        public IQueryable<PriceScheme> GetAll()
        {
            IQueryable<PriceScheme> cachedPriceSchemes = _cache.Get<IQueryable<PriceScheme>>(CacheKey);
            if (cachedPriceSchemes != null)
            {
                return cachedPriceSchemes;
            }

            // A null result is replaced by an empty set, so a non-null value is always stored.
            IQueryable<PriceScheme> priceSchemes = _repository.GetAll() ?? Enumerable.Empty<PriceScheme>().AsQueryable();
            _cache.Set(CacheKey, priceSchemes, CachingPolicy);
            return priceSchemes;
        }
    }
}
