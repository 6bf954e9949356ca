/*
 * Turns a lambda such as () => request.ClientHopk into the member name string "ClientHopk".
 */
using System;
using System.Linq.Expressions;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public class Utils
    {
        public static string GetPropertyName<T>(Expression<Func<T>> propertySelector)
        {
            var memberExpression = propertySelector.Body as MemberExpression;

            // Anything other than a direct member access, such as a method call, a constant or a
            // cast, is rejected.
            if (memberExpression == null)
            {
                throw new ArgumentException("'propertySelector' argument is not of type of MemberExpression", "propertySelector");
            }

            return memberExpression.Member.Name;
        }
    }
}
