/*
 * Contract for picking the price variation in force at a moment; PriceSchemeService treats null as
 * none.
 */
using System;
using System.Collections.Generic;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public interface IPriceVariationService
    {
        PriceVariation GetPriceVariationAtDateTime(IEnumerable<PriceVariation> priceVariations, DateTime dateTime);
    }
}
