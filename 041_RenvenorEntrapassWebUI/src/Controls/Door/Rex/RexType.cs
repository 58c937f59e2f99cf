/*
 * Distinguishes the primary Rex from the secondary Rex of a door.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Door.Rex
{
    public enum RexType
    {
        Primary,

        Secondary
    }
}
