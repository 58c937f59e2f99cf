/*
 * Enumerates IP address modes, DHCP 0 and Static 1, with one alias for each.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public enum IpAddressType
    {
        DHCP = 0,
        Static,
        DhcpAutoIp = DHCP,
        StaticIp = Static
    }
}
