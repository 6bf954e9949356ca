/*
 * Outcome of a pricing call; PriceSchemeService sets Price on the Success path and an ErrorMessage
 * for NoPriceSchemeFound.
 */
namespace Calrevel.PricingPlatform.PricingEngine
{
    public enum PriceSchemeResponseCode
    {
        Success,
        InvalidData,
        NoPriceSchemeFound
    }

    public class PriceSchemeResponse
    {
        public PriceSchemePrice Price { get; set; }

        public PriceSchemeResponseCode ResponseCode { get; set; } 

        public string ErrorMessage { get; set; }
    }
}
