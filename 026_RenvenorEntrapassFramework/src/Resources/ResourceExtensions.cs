using System;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Contexts;

namespace Renvenor.Entrapass.Framework.Resources
{
    /// <summary>
    /// Reads a localized text of a page; without a language the current one is used, and a text
    /// that is not found gives the default value, or the key when no default is given.
    /// </summary>
    public static class ResourceExtensions
    {
        public static string GetResource(this string page, string key, string property = "Text", string Context = null, string defaultValue = null)
        {
            var text = ServiceProvider.Instance.Resolve<ResourceService>().GetResource(page, key, property, Context ?? LanguageContext.Instance.Current);
            return text ?? defaultValue ?? key;
        }

        public static IObservable<string> GetResourceAsync(this string page, string key, string property = "Text", string Context = null, string defaultValue = null)
        {
            return Observable.Start(() => page.GetResource(key, property, Context, defaultValue));
        }
    }
}
