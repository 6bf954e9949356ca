/*
 * Reports whether a property declares an attribute of the given type, ignoring inherited
 * attributes.
 */
using System;
using System.Reflection;

namespace Calrevel.Extensions {
	public static class PropertyInfoExtensions {
		public static bool HasAttribute(this PropertyInfo target, Type attribType) {
			return target.GetCustomAttributes(attribType, false).Length > 0;
		}
	}
}
