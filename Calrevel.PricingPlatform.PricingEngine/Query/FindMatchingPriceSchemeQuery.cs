/*
 * Selects one price scheme for a request: loads every scheme, looks up cinema group identifiers
 * for the requested cinema, filters the schemes against the request and those groups, then reduces
 * the matches to the most specific one.
 */
using Calrevel.PricingPlatform.PricingEngine.Model;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingPlatform.PricingEngine.Query
{
    public interface IFindMatchingPriceSchemeQuery
    {
        PriceScheme FindPriceScheme(PriceSchemeRequest request);
    }

    public class FindMatchingPriceSchemeQuery : IFindMatchingPriceSchemeQuery
    {
        private readonly IPriceSchemeRepository _priceSchemeRepository;
        private readonly ICinemaGroupRepository _cinemaGroupRepository;
        private readonly IFindCinemasGroupsQuery _findCinemasGroupsQuery;

        public FindMatchingPriceSchemeQuery(IPriceSchemeRepository priceSchemeRepository, ICinemaGroupRepository cinemaGroupRepository,IFindCinemasGroupsQuery findCinemasGroupsQuery)
        {
            _priceSchemeRepository = priceSchemeRepository;
            _cinemaGroupRepository = cinemaGroupRepository;
            _findCinemasGroupsQuery = findCinemasGroupsQuery;
        }

        public PriceScheme FindPriceScheme(PriceSchemeRequest request)
        {
            // GetAll returns an IQueryable, so where the filtering runs depends on the repository
            // and the extension methods below.
            var priceSchemes = _priceSchemeRepository.GetAll();
                
            // Schemes are keyed by cinema group rather than by cinema, so the request's cinema is
            // first translated into group identifiers.
            var cinemaGroupHopks = _findCinemasGroupsQuery.FindCinemaGroupsForCinema(request.CinemaHopk);

            var matchingPriceSchemes = priceSchemes.PriceSchemesMatchingRequest(request, cinemaGroupHopks);

            // MostSpecificPriceScheme receives the cinema group repository; a null result becomes
            // NoPriceSchemeFound in PriceSchemeService.
            return matchingPriceSchemes.MostSpecificPriceScheme(_cinemaGroupRepository);
        }
    }
}
