/*
 * Sets a stack panel's direction and returns the same panel, typed as its own subclass, so fluent
 * calls can keep chaining.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{
    /// <summary>
    /// Fluent setters for stack panels.
    /// </summary>
    public static class NStackPanelExtensions
    {
        public static T Direction<T>(this T panel, ENHVDirection direction) where T : NStackPanel
        {
            panel.Direction = direction;
            return panel;
        }
    }
}
