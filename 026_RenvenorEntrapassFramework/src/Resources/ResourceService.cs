using System.Collections.Generic;

namespace Renvenor.Entrapass.Framework.Resources
{
    /// <summary>
    /// Holds the localized texts of the views, keyed by language, page, control and property.
    /// </summary>
    public class ResourceService
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public string GetResource(string page, string key, string property, string language)
        {
            string text;
            return texts.TryGetValue(string.Join("/", language, page, key, property), out text) ? text : null;
        }
    }
}
