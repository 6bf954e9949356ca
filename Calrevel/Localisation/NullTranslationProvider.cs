/*
 * Translation provider that never translates: both overloads return the default value, taken
 * either from the argument or from the address.
 */
namespace Calrevel.Localisation
{
    public class NullTranslationProvider : ITranslationProvider
    {
        public string GetTranslation(string section, string code, string defaultValue)
        {
            return defaultValue;
        }

        public string GetTranslation(TranslationAddress address)
        {
            return address.DefaultValue;
        }
    }
}
