/*
 * Push or pop, the two stack moves a navigation can make.
 */
namespace Renvenor.Entrapass.Web.UI.Navigations
{
    public enum NavigationAction
    {
        Push,
        Pop
    }
}
