/*
 * Enumerates connection types: explicit values 0 to 6, implicit 7 (Bosch) through 17 (NetCamera),
 * then aliases that reuse earlier values.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    public enum ConnectionType
    {
        DirectRs232 = 0,
        TcpIp = 1,
        Modem = 2,
        KtIp = 3,
        Kt400Ip = 4,
        KtesIp = 5,
        KtOneIp = 6,
        Bosch,
        HID,
        Line,
        PassThroughPM,
        PassThroughWG,
        RS485RS232Converter,
        RS485RS422Converter,
        /// <summary>
        /// Tcp is 14, a separate value from TcpIp at 1 and its aliases.
        /// </summary>
        Tcp,
        IPKTTWO,
        NetDvr,
        NetCamera,
        /// <summary>
        /// Aliases share values, so Direct equals DirectRs232 and ToString on such a value may
        /// return any name sharing it.
        /// </summary>
        Direct = DirectRs232,
        Local = DirectRs232,
        TCPIP = TcpIp,
        Ip = TcpIp,
        Network = TcpIp,
        IpLink = KtIp,
        IPKT400 = Kt400Ip,
        IPKTES = KtesIp,
        IPKTONE = KtOneIp
    }
}
