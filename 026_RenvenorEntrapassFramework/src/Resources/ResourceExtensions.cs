using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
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

        /// <summary>
        /// Gives the named text blocks and content controls of the element (itself included) their
        /// texts of the page in the language: a text block's "Text", a control's "Content"; what
        /// has no text keeps its own.
        /// </summary>
        public static void SetResources(this FrameworkElement element, string page, string language)
        {
            foreach (var named in new[] { element }.Concat(element.GetChildrenOfType<FrameworkElement>()).Where(e => !string.IsNullOrEmpty(e.Name)))
            {
                var textBlock = named as TextBlock;
                var contentControl = named as ContentControl;
                if (textBlock != null)
                    textBlock.Text = page.GetResource(named.Name, "Text", language, textBlock.Text);
                else if (contentControl != null && (contentControl.Content == null || contentControl.Content is string))
                    contentControl.Content = page.GetResource(named.Name, "Content", language, (string)contentControl.Content);
            }
        }
    }
}
