/*
 * Holds the two display states of a menu item.
 */
namespace Renvenor.Entrapass.Web.UI
{
    public enum MenuItemState
    {
        Normal,
        Activated
    }
}
