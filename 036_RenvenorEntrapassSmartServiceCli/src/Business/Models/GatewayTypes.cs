namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow GatewayType; the other members are the names callers use.
    /// </summary>
    public enum GatewayTypes
    {
        Undefined = 0,
        NCC8000 = 1,
        Window = 2,
        Multisite = 3,
        KT_NCC = 4
    }
}
