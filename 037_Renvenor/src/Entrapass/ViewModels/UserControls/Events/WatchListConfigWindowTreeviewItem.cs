using System.Collections.Generic;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.UserControls.Events
{
    /// <summary>
    /// A node of the watch list configuration tree: a header (a panel, or a group of components)
    /// with its children, or a component.
    /// </summary>
    public class WatchListConfigWindowTreeviewItem
    {
        public bool IsHeader { get; set; }

        public ComponentType Type { get; set; }

        public IList<WatchListConfigWindowTreeviewItem> Children { get; set; }
    }
}
