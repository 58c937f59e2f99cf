/*
 * Used with GetChildren to keep widgets whose own Visibility is not Collapsed, so Hidden widgets
 * pass while any node that is not a widget is rejected.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{

    public class NotVisibilityCollapsedFilter : INFilter<NNode>
    {
        public bool Filter(NNode item)
        {
            if (item is NWidget widget)
            {
                return widget?.Visibility != ENVisibility.Collapsed;
            }

            return false;
        }
    }
}
