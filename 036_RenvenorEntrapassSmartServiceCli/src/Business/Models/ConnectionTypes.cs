namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow ConnectionType; the other members are the names callers use.
    /// </summary>
    public enum ConnectionTypes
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
