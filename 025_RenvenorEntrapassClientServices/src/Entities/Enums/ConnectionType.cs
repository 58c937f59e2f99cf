namespace Renvenor.Entrapass.Entities.Enums
{
    /// <summary>
    /// A connection's kind (the SiteConnection field of the generic list of connections). The
    /// numbered kinds are the server's (as the web client numbers them); the panel, mobile and
    /// curb kinds follow them.
    /// </summary>
    public enum ConnectionType
    {
        DirectRs232 = 0,
        TcpIp = 1,
        Modem = 2,
        KtIp = 3,
        Kt400Ip = 4,
        KtesIp = 5,
        KtOneIp = 6,
        Panel,
        MobileConnect,
        Curb
    }
}
