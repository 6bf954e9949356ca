/*
 * Holds the user's language tag and a primary-language flag that starts as true;
 * IsAlternateLanguage is always the negation of that flag.
 */
namespace Calrevel.Localisation
{
    public class UserLanguageContext
    {
        public UserLanguageContext()
        {
            IsPrimaryLanguage = true;
        }

        public string UserLanguageTag { get; set; }

        public bool IsPrimaryLanguage { get; set; }

        public bool IsAlternateLanguage { get { return !IsPrimaryLanguage; } }
    }
}
