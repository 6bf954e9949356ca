using System.Collections.Generic;

namespace Calrevel.PricingPlatform.PricingEngine.Model
{
    /// <summary>
    /// Entity that represents a group of cinemas to match with price schemes.
    /// </summary>
    public class CinemaGroup
    {
        public string Id { get; set; }
        /// <summary>
        /// FindCinemaGroupsForCinema searches this list with Contains, so keep it non-null.
        /// </summary>
        public IEnumerable<string> CinemaHopks { get; set; }
    }
}
