/*
 * Keeps widgets whose own Visibility equals the value given at construction, without looking at
 * ancestors. Nodes that are not widgets are rejected.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{
    public class VisibilityFilter : INFilter<NNode>
    {
        private ENVisibility visibility;

        public VisibilityFilter(ENVisibility visibility)
        {
            this.visibility = visibility;
        }

        public bool Filter(NNode item)
        {
            if (item is NWidget widget)
            {
                return widget?.Visibility == this.visibility;
            }

            return false;
        }
    }
}
