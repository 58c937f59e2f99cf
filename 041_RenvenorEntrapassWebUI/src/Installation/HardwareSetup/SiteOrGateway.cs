/*
 * Gateway is 0 and Site is 1, so default(SiteOrGateway) is Gateway.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup
{
    public enum SiteOrGateway
    {
        Gateway = 0x0,
        Site = 0x1,
    }
}
