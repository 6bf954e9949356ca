using System;

namespace Calrevel {
	public static class EnumExtensions {
		/// <summary>
		/// Determines whether the flag is set in the variable.
		/// </summary>
		/// <param name="variable">The variable that might posess the flag.</param>
		/// <param name="value">The flag to check for.</param>
		/// <returns>True if the flag is set in the variable.  False otherwise.  Throws an exception on wrong input.</returns>
		/// <exception cref="ArgumentException">The enums are of the wrong type.</exception>
		/// <remarks>This method will be made obsolete in the .NET Framework 4.0.
		/// For additional details and possible incompatibilities with a more recent .NET Framework version, see
		/// http://msdn.microsoft.com/en-us/library/system.enum.hasflag.aspx.</remarks>
		public static bool HasFlagLegacy(this Enum variable, Enum value) {
			// A null variable counts as the flag not being set, whereas a null flag throws.
			if (variable == null) {
				return false;
			}
			if (value == null) {
				throw new ArgumentNullException("value");
			}

			// Not as good as the .NET 4 version of this function, but should be good enough
			if (variable.GetType() != value.GetType()) {
				throw new ArgumentException(string.Format("Enumeration type mismatch.  The flag is of type '{0}', was expecting '{1}'.", value.GetType(), variable.GetType()));
			}

			// Both sides are widened to UInt64 so one mask test works for any underlying type.
			// Example: variable 6 with flag 4 gives true, with flag 5 gives false. A zero flag
			// always gives true.
			var num = Convert.ToUInt64(value);
			return ((Convert.ToUInt64(variable) & num) == num);
		}
	}
}
