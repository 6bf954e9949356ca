using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Calrevel {
    /// <summary>
    /// T must be an enum type; the Enum calls below throw ArgumentException for any other type.
    /// </summary>
    public static class EnumHelper<T> {
        /// <summary>
        /// Gets an IEnumerable containing a list of names of all constants in the type
        /// </summary>
        /// <returns>IEnumerable containing a list of names of all constants in the type</returns>
        public static IEnumerable<string> GetNames() {
            return Enum.GetNames(typeof(T)).ToList();
        }

        /// <summary>
        /// Gets a <see cref="IEnumerable{T}"/> containing the values of the type as typed instances of the type
        /// </summary>
        /// <returns><see cref="IEnumerable{T}"/> containing the values of the type as typed instances of the type</returns>
        public static IEnumerable<T> GetValues() {
            // OfType casts the boxed values from Enum.GetValues to T, keeping the order that call
            // returns; ToList makes a fixed snapshot.
            return Enum.GetValues(typeof(T)).OfType<T>().ToList();
        }

        /// <summary>
        /// Returns a strongly typed instance of an enum of parameterised type [T] with value 
        /// specified in param [value] (case-insensitive).
        /// </summary>
        /// <param name="value">String value of the constant to get.</param>
        /// <returns>Strongly typed instance of enum [T]</returns>
        public static T Parse(string value) {
            // Matching ignores case; a numeric string also parses, even one that names no
            // constant. Null or unmatched input throws.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// 	Tries to get a strongly typed instance of an enum of parameterised type [T] with value 
        /// 	specified in param [inputValue] (case insensitive).
        /// </summary>
        /// <param name="inputValue"> String value of the constant to get.</param>
        /// <param name="outputValue">The parsed value, or the default value of [T] if parsing failed.</param>
        /// <returns><c>true</c> if the value was parsed, else <c>false</c>.</returns>
        public static bool TryParse(string inputValue, out T outputValue) {
            try {
                outputValue = (T)Enum.Parse(typeof(T), inputValue, true);
                return true;
            } catch {
                outputValue = default(T);
                return false;
            }
        }

        /// <summary>
        /// Gets the Display value of each item in a given enum.
        /// </summary>
        /// <returns><see cref="IEnumerable{String}"/> containing the display values of this enum</returns>
        public static IEnumerable<string> GetDisplayValues() {
            return GetValues().Select(v => EnumHelper<T>.GetDisplayValue(v)).ToList();
        }

        /// <summary>
        /// Gets the Display value of a given enum.
        /// </summary>
        /// <param name="value">The value to retrieve the display value from the EnumDisplayName Attribute </param>
        /// <returns><see cref="string"/>The display value of the enum specified </returns>
        public static string GetDisplayValue(T value) {
            var attribs = EnumHelper<T>.GetAttributes<EnumDisplayNameAttribute>(value);
            // A value with no EnumDisplayNameAttribute gives an empty string; when several are
            // present only the first counts.
            return
                attribs.Any() == false ? string.Empty : attribs.First().DisplayName;
        }

        /// <summary>
        /// following gets the values from Enum that are from the type passed
        /// </summary>
        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(T value) {
            var enumType = typeof(T);
            var name = value.ToString();
            // The field is found by the value's name, so a value whose name matches no declared
            // constant, such as a combined flag set, gets no field.
            var field = enumType.GetField(name);
            // false means attributes are not looked up on inherited members.
            var attribs = field.GetCustomAttributes(typeof(TAttribute), false);
            return attribs.OfType<TAttribute>();
        }
    }
}
