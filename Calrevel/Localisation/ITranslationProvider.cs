using System;

namespace Calrevel.Localisation
{
    /// <summary>
    /// Used for dependency injection purposes.
    /// </summary>
    public interface ITranslationProvider
    {
        /// <summary>
        /// Gets the translation for code, depending on current language setting.
        /// </summary>
        /// <param name="section">Defines the translation's context</param>
        /// <param name="code">The original (usually English) text</param>
        /// <param name="defaultValue">(Optional) Specifies the value to use for untranslatable texts.
        /// Specify <code>null</code> to have the code string be the default. Specify a string to use that
        /// value as the default for all codes not found.</param>
        /// <returns>A string containing the translation for a given code, or code if not found</returns>
        [Obsolete("Use the TranslationAddress override instead")]
        string GetTranslation(string section, string code, string defaultValue);
        
        /// <summary>
        /// Gets a translation using the specified address.
        /// </summary>
        /// <param name="address">Object containing the context and code used to find a translation.</param>
        /// <returns>A string containing the translation for a given context and code, or code if not found.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="address"/> is <see langword="null"/>.</exception>
        string GetTranslation(TranslationAddress address);
    }
}
