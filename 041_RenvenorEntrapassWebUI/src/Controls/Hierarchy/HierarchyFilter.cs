using System;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    /// <summary>
    ///     The hold hierarchy tree filter results
    /// </summary>
    public class HierarchyFilter
    {
        /// <summary>
        ///     Indicates whether the node is checked in the filter tree
        /// </summary>
        public bool Checked { get; set; } = true;

        /// <summary>
        ///     The query name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     The item type filter
        /// </summary>
        public Type Type { get; set; }
    }
}
