/*
 * Pins values 0 to 3 so each member can serve directly as a radio button index.
 */
namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    /*
     * UI constants
     */
    public enum SelectedRadioButtonIndex
    {
        ExistingSite = 0x0,
        ExistingConnection = 0x1,
        NewSite = 2,
        NewConnection = 3
    }
}
