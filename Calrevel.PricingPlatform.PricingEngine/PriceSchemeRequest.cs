/*
 * Input to PriceSchemeService; the validator requires every string field to be non-empty, while
 * SessionDateTime selects which price variation applies.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public class PriceSchemeRequest
    {
        public string ClientHopk { get; set; }

        public string TicketTypeHopk { get; set; }

        public string CinemaHopk { get; set; }

        public string FilmHopk { get; set; }

        public DateTime SessionDateTime { get; set; }

        public IEnumerable<string> SessionAttributeHopks { get; set; }

        public string SessionId { get; set; }
    }
}
