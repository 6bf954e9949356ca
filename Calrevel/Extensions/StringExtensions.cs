/*
 * A string counts as numeric when float.TryParse accepts it under the current culture; null gives
 * false.
 */
namespace Calrevel.Extensions {
	public static class StringExtensions {
		public static bool IsNumeric(this string s) {
			if (s == null) {
				return false;
			}
			float dbOut;
			return float.TryParse(s, out dbOut);
		}
	}
}
