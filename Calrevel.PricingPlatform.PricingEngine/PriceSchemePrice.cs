/*
 * Result amounts for one request, tagged with the Id of the scheme they came from.
 */
namespace Calrevel.PricingPlatform.PricingEngine
{
    public class PriceSchemePrice
    {
        public int PricingSchemeId { get; set; }

        public decimal DefaultPrice { get; set; }

        public decimal MaxServiceFee { get; set; }

        public decimal Surcharge { get; set; }
    }
}
