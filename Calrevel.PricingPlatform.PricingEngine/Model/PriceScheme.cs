/*
 * Price scheme record holding the criteria fields a request is matched on and the default amounts
 * that PriceSchemeService returns when no price variation applies.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.PricingPlatform.PricingEngine.Model
{
    public class PriceScheme
    {
        public int Id { get; set; }

        public string ClientId { get; set; }

        public string TicketTypeHopk { get; set; }

        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// Nullable, so a scheme may have no end time.
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        public string Status { get; set; }

        public string ApprovalStatus { get; set; }

        public IEnumerable<string> CinemaGroupHopks { get; set; }

        public IEnumerable<string> FilmHoCodes { get; set; }

        public IEnumerable<string> CinemaOperatorHoCodes { get; set; }

        public IEnumerable<string> SessionAttributeHopks { get; set; }

        /// <summary>
        /// Passed to IPriceVariationService; the chosen variation's Price, MaxServiceFee and
        /// Surcharge replace the defaults below.
        /// </summary>
        public IEnumerable<PriceVariation> PriceVariations { get; set; }

        public DateTime LastModifiedDateTime { get; set; }

        public decimal DefaultPrice { get; set; }

        public decimal MaxServiceFee { get; set; }

        /// <summary>
        /// Copied into PriceSchemePrice.Surcharge on the default path, under a different name.
        /// </summary>
        public decimal DefaultSurcharge { get; set; }
    }
}
