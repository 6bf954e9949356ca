using System;

namespace Calrevel.PricingPlatform.PricingEngine.Model
{
    /// <summary>
    /// Represents an option in a hagling process, when we don't
    /// want to show publicly the exact price but a range of prices.
    /// 
    /// i.e Price varies between 8 to 10 dollars whether is a matinee double ticket or not
    /// </summary>
    public class PriceVariation
    {
        /// <summary>
        /// Price ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Day of the week when the price is applied
        /// </summary>
        public string Day { get; set; }

        /// <summary>
        /// Initial time in day when the price is valid
        /// </summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// End time in day when the price is valid
        /// </summary>
        public TimeSpan EndTime { get; set; }

        /// <summary>
        /// Price
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Surcharge to be added to the price
        /// </summary>
        public decimal Surcharge { get; set; }

        /// <summary>
        /// Maximum service for this price
        /// </summary>
        public decimal MaxServiceFee { get; set; }
    }
}
