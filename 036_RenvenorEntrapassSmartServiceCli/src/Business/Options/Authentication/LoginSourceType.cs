/*
 * Enumerates login sources by position, from MobileApplication 0 through Other 4.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication
{
    public enum LoginSourceType
    {
        MobileApplication,
        Silverlight,
        Sdk,
        ExacqBox,
        Other
    }
}
