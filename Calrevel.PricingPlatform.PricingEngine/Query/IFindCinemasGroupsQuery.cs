/*
 * Returns cinema group identifiers for one cinema, which schemes are matched against.
 */
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingPlatform.PricingEngine.Query
{
    public interface IFindCinemasGroupsQuery
    {
        IQueryable<string> FindCinemaGroupsForCinema(string cinemaHopk);
    }
}
