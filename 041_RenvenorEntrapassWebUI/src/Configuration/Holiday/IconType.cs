/*
 * Names the four icon kinds: system, gateway, connection and site.
 */
namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    public enum IconType
    {
        System,
        Gateway,
        Connection,
        Site
    }
}
