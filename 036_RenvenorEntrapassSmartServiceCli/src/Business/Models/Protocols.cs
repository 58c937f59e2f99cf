namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow ProtocolType; the other members are the names callers use.
    /// </summary>
    public enum Protocols
    {
        TCP = 0,
        UDP = 1,
        ATP = 2,
        DHCP = 3,
        Manual = 4,
        OC = 5
    }
}
