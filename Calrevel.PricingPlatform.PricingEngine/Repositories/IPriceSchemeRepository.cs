/*
 * Read access to every price scheme, which the matching query then filters.
 */
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine.Repositories
{
    public interface IPriceSchemeRepository
    {
        IQueryable<PriceScheme> GetAll();   
    }
}
