/*
 * Finds the ids of all cinema groups that list a given cinema, reading the groups through
 * ICinemaGroupRepository.
 */
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingPlatform.PricingEngine.Query
{
    public class FindCinemasGroupsQuery : IFindCinemasGroupsQuery
    {
        private readonly ICinemaGroupRepository _cinemaGroupRepository;

        public FindCinemasGroupsQuery(ICinemaGroupRepository cinemaGroupRepository)
        {
            _cinemaGroupRepository = cinemaGroupRepository;
        }

        public IQueryable<string> FindCinemaGroupsForCinema(string cinemaHopk)
        {
            // Returned as a deferred query, so the repository data is filtered only when the
            // result is enumerated.
            return from cg in _cinemaGroupRepository.GetAll().Where(g => g.CinemaHopks.Contains(cinemaHopk))
                   select cg.Id;
        }
    }
}
