using System.Globalization;

namespace Renvenor.Entrapass.Framework.Contexts
{
    /// <summary>
    /// The language the texts are shown in, as the two-letter code the resources are keyed by.
    /// </summary>
    public class LanguageContext
    {
        private static readonly LanguageContext instance = new LanguageContext();

        public static LanguageContext Instance
        {
            get { return instance; }
        }

        public string Current { get; set; } = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}
