/*
 * Kind of gateway in use, with Undefined as the zero default.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum GatewayType
    {
        Undefined = 0,
        NCC8000 = 1,
        Window = 2,
        Multisite = 3,
        KT_NCC = 4
    }
}
