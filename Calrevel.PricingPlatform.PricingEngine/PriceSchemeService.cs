/*
 * Answers a pricing request in three stages: the injected validator checks the request, the
 * matching query picks one price scheme, and the price variation service decides whether a
 * time-specific variation replaces the scheme's defaults. Each failing stage returns early with
 * its own response code, so later stages run only for a valid request with a found scheme. The
 * result carries the scheme Id plus either the variation's amounts or the scheme defaults.
 */
using System;
using FluentValidation;
using Calrevel.PricingPlatform.PricingEngine.Model;
using Calrevel.PricingPlatform.PricingEngine.Query;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public interface IPriceSchemeService
    {
        PriceSchemeResponse GetPriceSchemePrice(PriceSchemeRequest priceSchemeRequest);
    }

    public class PriceSchemeService : IPriceSchemeService
    {
        private readonly IValidator<PriceSchemeRequest> _validator;
        private readonly IFindMatchingPriceSchemeQuery _findMatchingPriceSchemeQuery;
        private readonly IPriceVariationService _priceVariationService;

        public PriceSchemeService(IValidator<PriceSchemeRequest> validator, IFindMatchingPriceSchemeQuery findMatchingPriceSchemeQuery, IPriceVariationService priceVariationService)
        {
            _validator = validator;
            _findMatchingPriceSchemeQuery = findMatchingPriceSchemeQuery;
            _priceVariationService = priceVariationService;
        }
        
        public PriceSchemeResponse GetPriceSchemePrice(PriceSchemeRequest priceSchemeRequest)
        {
            // Validation comes first so the query only receives requests that passed the injected
            // validator.
            var validationResult = _validator.Validate(priceSchemeRequest);

            if (!validationResult.IsValid)
            {
                return InvalidDataResponseBuilder.Build(validationResult.Errors);
            }

            var priceScheme = _findMatchingPriceSchemeQuery.FindPriceScheme(priceSchemeRequest);

            // A missing scheme is a normal outcome, reported as NoPriceSchemeFound rather than
            // thrown.
            if (priceScheme == null)
            {
                return new PriceSchemeResponse { ResponseCode = PriceSchemeResponseCode.NoPriceSchemeFound, ErrorMessage = "No contract found with the required parameters" };
            }

            // The session time, not the current time, decides which variation applies.
            var priceSchemePrice = GetPriceSchemePriceAtDateTime(priceScheme, priceSchemeRequest.SessionDateTime);

            return new PriceSchemeResponse { ResponseCode = PriceSchemeResponseCode.Success, Price = priceSchemePrice };
        }

        private PriceSchemePrice GetPriceSchemePriceAtDateTime(PriceScheme priceScheme, DateTime dateTime)
        {
            var priceVariation = _priceVariationService.GetPriceVariationAtDateTime(priceScheme.PriceVariations, dateTime);

            // No variation in force at that moment means the scheme's default amounts are used.
            if (priceVariation == null)
            {
                return GetDefaultPriceSchemePrice(priceScheme);
            }

            // The variation's Price becomes DefaultPrice in the result; the Id still comes from
            // the scheme.
            return new PriceSchemePrice
                       {
                           PricingSchemeId = priceScheme.Id,
                           DefaultPrice = priceVariation.Price,
                           MaxServiceFee = priceVariation.MaxServiceFee,
                           Surcharge = priceVariation.Surcharge
                       };
        }

        /// <summary>
        /// Maps DefaultSurcharge to Surcharge; static because it reads only the given scheme.
        /// </summary>
        private static PriceSchemePrice GetDefaultPriceSchemePrice(PriceScheme priceScheme)
        {
            return new PriceSchemePrice
            {
                PricingSchemeId = priceScheme.Id,
                DefaultPrice = priceScheme.DefaultPrice,
                MaxServiceFee = priceScheme.MaxServiceFee,
                Surcharge = priceScheme.DefaultSurcharge
            };
        }
    }
}
