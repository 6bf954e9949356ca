/*
 * Mutable address of a translatable text: application, section, code and a fallback default. The
 * shorter constructors chain into the four-argument one, leaving Application null when it is
 * omitted and turning integer codes into invariant-culture strings, so 42 becomes "42".
 */
using System.Globalization;

namespace Calrevel.Localisation {
	public class TranslationAddress {
		public TranslationAddress(string section, int code, string defaultValue)
			: this(section, code.ToString(CultureInfo.InvariantCulture), defaultValue) {
		}

		public TranslationAddress(string section, string code, string defaultValue) : this(null, section, code, defaultValue) {
		}

		public TranslationAddress(string application, string section, int code, string defaultValue)
			: this(application, section, code.ToString(CultureInfo.InvariantCulture), defaultValue) {
		}

		public TranslationAddress(string application, string section, string code, string defaultValue) {
			Application = application;
			Section = section;
			Code = code;
			DefaultValue = defaultValue;
		}

		public string Application { get; set; }
		public string Section { get; set; }
		public string Code { get; set; }
		public string DefaultValue { get; set; }
	}
}
