/*
 * Turns FluentValidation failures into one InvalidData price scheme response whose message lists
 * each failure as "Property:Message", one per line.
 */
using System.Collections.Generic;
using System.Text;
using FluentValidation.Results;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public class InvalidDataResponseBuilder
    {
        public static PriceSchemeResponse Build(IEnumerable<ValidationFailure> validationFailures)
        {
            var errorMessage = new StringBuilder();
            foreach (ValidationFailure validationFailure in validationFailures)
            {
                // A line break goes only between entries, so two failures give "A:x", a newline,
                // then "B:y"; no failures leave the message empty.
                if (errorMessage.Length > 0)
                {
                    errorMessage.AppendLine();
                }
                errorMessage.AppendFormat("{0}:{1}", validationFailure.PropertyName, validationFailure.ErrorMessage);
            }

            return new PriceSchemeResponse
            {
                ResponseCode = PriceSchemeResponseCode.InvalidData,
                ErrorMessage = errorMessage.ToString()
            };
        }
    }
}
