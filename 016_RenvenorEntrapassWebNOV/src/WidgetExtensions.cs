/*
 * Finds a widget's effective visibility by walking up through its NWidget ancestors. A Collapsed
 * widget anywhere in the chain wins and stops the walk. Hidden is remembered while the walk keeps
 * looking for Collapsed. The walk ends at the first parent that is not an NWidget. A null widget
 * counts as Visible.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{
    public static class WidgetExtensions
    {
        public static ENVisibility GetVisibility(this NWidget widget)
        {
            ENVisibility result = ENVisibility.Visible;
            while (widget != null)
            {
                if (widget.Visibility == ENVisibility.Hidden)
                {
                    result = ENVisibility.Hidden;
                }
                else if (widget.Visibility == ENVisibility.Collapsed)
                {
                    result = ENVisibility.Collapsed;
                    break;
                }

                widget = widget.ParentNode as NWidget;
            }
            return result;
        }

        public static bool IsVisible(this NWidget widget)
        {
            return widget.GetVisibility() == ENVisibility.Visible;
        }
    }
}
