/*
 * Chooses the naming control's length limit: automatic, limited to 60, or unlimited.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.NamingControl
{
    public enum MaxLengthType
    {
        Auto,
        Limited60,
        Unlimited
    }
}
