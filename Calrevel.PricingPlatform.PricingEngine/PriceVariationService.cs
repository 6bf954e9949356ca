/*
 * Picks the first price variation whose day and time window cover a given moment, so list order
 * decides between overlapping entries; a null list gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.PricingPlatform.PricingEngine.Model;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public class PriceVariationService : IPriceVariationService
    {
        /// <summary>
        /// Try to find a price that is applicable for a given DateTime
        /// </summary>
        public PriceVariation GetPriceVariationAtDateTime(IEnumerable<PriceVariation> priceVariations,
                                                          DateTime dateTime)
        {
            if (priceVariations == null)
            {
                return null;
            }
            // Day must equal the weekday enum name, such as "Monday", or be "AllDays"; both time
            // bounds are inclusive, so Monday 18:00 matches a 12:00 to 18:00 window. No match
            // gives null.
            return priceVariations.FirstOrDefault(priceVariation =>
                (dateTime.DayOfWeek.ToString() == priceVariation.Day || priceVariation.Day == "AllDays") &&
                dateTime.TimeOfDay >= priceVariation.StartTime && dateTime.TimeOfDay <= priceVariation.EndTime);
        }
    }
}
