/*
 * Maps a product code to the display name of the first Package value whose InternalCode attributes
 * include that code. It returns null when none matches, and the code comparison is case-sensitive.
 */
using System.Data.SqlClient;
using System.Linq;

namespace Calrevel.Install {
    public static class Extensions {
        public static string ToProductDisplayName(this string productCode) {
            return EnumHelper<Package>.GetValues()
                .Select(p => new {
                    p,
                    productCodes = EnumHelper<Package>.GetAttributes<InternalCodeAttribute>(p).Select(a => a.InternalCode)
                })
                .Where(a => a.productCodes.Contains(productCode))
                .Select(a => EnumHelper<Package>.GetDisplayValue(a.p))
                .FirstOrDefault();
        }
    }
}
