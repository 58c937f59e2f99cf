/*
 * Link kinds: direct RS-232 serial, TCP/IP, modem, or one of several KT IP variants.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum ConnectionType
    {
        DirectRs232 = 0,
        TcpIp = 1,
        Modem = 2,
        KtIp = 3,
        Kt400Ip = 4,
        KtesIp = 5,
        KtOneIp = 6
    }
}
