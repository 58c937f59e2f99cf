/*
 * Distinguishes a double swipe from a triple swipe for multi-swipe doors.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    public enum SwipeType
    {
        Double,
        Triple
    }
}
