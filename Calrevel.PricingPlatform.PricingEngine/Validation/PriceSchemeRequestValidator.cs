/*
 * FluentValidation rules for PriceSchemeRequest: the request must exist and its five identifier
 * strings must be non-empty.
 */
using FluentValidation;

namespace Calrevel.PricingPlatform.PricingEngine.Validation
{
    public class PriceSchemeRequestValidator : AbstractValidator<PriceSchemeRequest>
    {
        public PriceSchemeRequestValidator()
        {
            RuleFor(request => request).NotNull();

            // Field rules run only for a non-null request, so they never read properties of null.
            When(request => request != null,
                 () =>
                     {
                         RuleFor(request => request.ClientHopk).NotEmpty();
                         RuleFor(request => request.TicketTypeHopk).NotEmpty();
                         RuleFor(request => request.CinemaHopk).NotEmpty();
                         RuleFor(request => request.FilmHopk).NotEmpty();
                         // SessionAttributeHopks and SessionDateTime carry no rule, so an empty
                         // list or default date passes.
                         RuleFor(request => request.SessionId).NotEmpty();
                     });
        }
    }
}
