/*
 * Platform hook raising LayoutUpdating and LayoutUpdated for a widget host.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System;

    public interface INovWidgetHostManager
    {
        event EventHandler LayoutUpdated;

        event EventHandler LayoutUpdating;
    }
}
