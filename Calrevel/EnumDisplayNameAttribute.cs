/*
 * Field-only display-name attribute for enum members, read by EnumHelper.GetDisplayValue to supply
 * readable text.
 */
using System.ComponentModel;

namespace Calrevel {
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class EnumDisplayNameAttribute : DisplayNameAttribute {
        public EnumDisplayNameAttribute(string displayName) : base(displayName) {
        }
    }
}
