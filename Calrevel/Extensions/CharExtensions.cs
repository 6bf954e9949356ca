using System.Globalization;

namespace Calrevel.Extensions {
	public static class CharExtensions {
		/// <summary>
		/// Determines if the character represents a numeric value.
		/// </summary>
		public static bool IsNumeric(this char s) {	
			int outValue;
			// Only ASCII digits 0-9 parse; a lone sign or space fails.
			return int.TryParse(s.ToString(CultureInfo.InvariantCulture), out outValue);
		}
	}
}
