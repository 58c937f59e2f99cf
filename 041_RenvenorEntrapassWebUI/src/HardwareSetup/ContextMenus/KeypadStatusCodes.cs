/*
 * Ok is 0 and InUse is 94, so the next two members are 95 and 96.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public enum KeypadStatusCodes
    {
        Ok = 0,
        InUse = 94,
        PasswordExpired,
        InvalidPassword
    }
}
