/*
 * Serves price scheme prices through a read-through cache wrapped around another
 * IPriceSchemeService. A request missing CinemaHopk or SessionId is answered at once with an
 * InvalidData response and never reaches the cache or the inner service. Otherwise a key built
 * from four request fields is looked up in the shared key-value store. On a miss the inner service
 * is called, and its answer is stored for four hours unless it is null or InvalidData.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Caching;
using Calrevel.KeyValueStore;
using Calrevel.PricingPlatform.PricingEngine;

namespace Calrevel.PricingPlatform.PricingEngine
{
    /// <summary>
    /// Price Scheme service to find approved price schemes.
    /// </summary>
    public class CachedPriceSchemeService : IPriceSchemeService
    {
        /// <summary>
        /// Built anew on each read, so the four-hour absolute expiry counts from the moment an
        /// entry is stored, not from startup.
        /// </summary>
        public static CacheItemPolicy CachingPolicy
        {
            get { return new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddHours(4) }; }
        }

        private readonly IPriceSchemeService _service;

        /// <summary>
        /// Interface to store data locally in the server memory.
        /// </summary>
        private readonly IKeyValueStore _cache;

        /// <summary>
        /// Constructor
        /// </summary>
        public CachedPriceSchemeService(IPriceSchemeService service, IKeyValueStore cache)
        {
            _service = service;
            _cache = cache;
        }

        /// <summary>
        /// Get price scheme prices, from cache or database if not in cache.
        /// </summary>
        /// <returns>Price scheme prices</returns>
        public PriceSchemeResponse GetPriceSchemePrice(PriceSchemeRequest priceSchemeRequest)
        {
            if (string.IsNullOrWhiteSpace(priceSchemeRequest.CinemaHopk) ||
                string.IsNullOrWhiteSpace(priceSchemeRequest.SessionId))
            {
                return BuildInvalidDataPriceSchemePriceResponse(priceSchemeRequest);
            }

            // Example: cinema C1, session S9, client CL2 and ticket type T3 give "C1-S9-CL2-T3"; a
            // null field formats as empty, giving "C1-S9--T3".
            string cacheKey = string.Format("{0}-{1}-{2}-{3}", priceSchemeRequest.CinemaHopk,
                priceSchemeRequest.SessionId, priceSchemeRequest.ClientHopk, priceSchemeRequest.TicketTypeHopk);


            PriceSchemeResponse cachedResponse = _cache.Get<PriceSchemeResponse>(cacheKey);
            if (cachedResponse != null)
            {
                return cachedResponse;
            }

            PriceSchemeResponse response = _service.GetPriceSchemePrice(priceSchemeRequest);
            // Null and InvalidData answers are not stored, so such requests reach the inner
            // service every time.
            if (response != null && response.ResponseCode != PriceSchemeResponseCode.InvalidData)
            {
                _cache.Set(cacheKey, response, CachingPolicy);
            }

            return response;
        }

        private static PriceSchemeResponse BuildInvalidDataPriceSchemePriceResponse(
            PriceSchemeRequest priceSchemeRequest)
        {
            return new PriceSchemeResponse
            {
                ResponseCode = PriceSchemeResponseCode.InvalidData,
                ErrorMessage = string.Format("{0} and {1} attributes are mandatory",
                    Utils.GetPropertyName<string>(() => priceSchemeRequest.CinemaHopk),
                    Utils.GetPropertyName<string>(() => priceSchemeRequest.SessionId))
            };
        }
    }
}
