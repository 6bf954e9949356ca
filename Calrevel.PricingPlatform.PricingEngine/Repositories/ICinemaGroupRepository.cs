/*
 * Read access to cinema groups, either all as a query or one by identifier.
 */
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine.Repositories
{
    public interface ICinemaGroupRepository
    {
        IQueryable<CinemaGroup> GetAll();
        CinemaGroup GetById(string cinemaGroupHopk);
    }
}
