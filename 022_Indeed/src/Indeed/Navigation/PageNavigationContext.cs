/*
 * Adapts the framework's NavigationContext to INavigationContext, passing its query string through
 * so callers only depend on the interface.
 */
using System.Collections.Generic;
using System.Windows.Navigation;

namespace Indeed.Navigation
{
    public sealed class PageNavigationContext : INavigationContext
    {
        private readonly NavigationContext context;

        public PageNavigationContext(NavigationContext context)
        {
            this.context = context;
        }

        IDictionary<string, string> INavigationContext.QueryString
        {
            get { return context.QueryString; }
        }
    }
}
