/*
 * Enumerates gateway types by position, from Undefined at 0 through IPAddresses at 8.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    public enum GatewayType
    {
        Undefined,
        Window,
        Multisite,
        Global,
        KT_NCC,
        CK720,
        UgsiOnline,
        Spot,
        IPAddresses
    }
}
