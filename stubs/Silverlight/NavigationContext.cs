// Stands for Silverlight-only APIs: System.Windows.Navigation.NavigationContext and the
// Page.NavigationContext property, which WPF lacks. The query string is read from the URI that
// the page's navigation service last navigated to.
using System.Collections.Generic;
using System.Windows.Controls;

namespace System.Windows.Navigation
{
    public sealed class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; private set; }

        public NavigationContext(Uri source)
        {
            QueryString = new Dictionary<string, string>();
            var text = source == null ? string.Empty : source.OriginalString;
            var start = text.IndexOf('?');
            if (start < 0)
                return;

            foreach (var pair in text.Substring(start + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                QueryString[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
            }
        }
    }

    public static class PageNavigationContextExtensions
    {
        extension(Page page)
        {
            public NavigationContext NavigationContext
            {
                get { return new NavigationContext(page.NavigationService == null ? null : page.NavigationService.CurrentSource); }
            }
        }
    }
}
