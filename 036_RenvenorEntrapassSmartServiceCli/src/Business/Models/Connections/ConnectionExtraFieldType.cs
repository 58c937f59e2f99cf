/*
 * Bit flags for optional connection fields; each named field is its own power of two from 1 to
 * 8192, so choices combine with | and are tested with & or HasFlag.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Connections
{
    /// <summary>
    /// Flags; Standard is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum ConnectionExtraFieldType
    {
        Standard = 0,
        CommissioningStateAsParent = 1,
        ConnectionType = 2,
        Description1 = 4,
        Description2 = 8,
        EnableMac = 16,
        GatewayId = 32,
        GsiType = 64,
        IpAddress = 128,
        Name = 256,
        Reader = 512,
        SaltoAddress = 1024,
        SiteId = 2048,
        Status = 4096,
        AllConnections = 8192,
        /// <summary>
        /// All adds up to 8191, the bits 1 through 4096, so it leaves out AllConnections (8192); a
        /// value meant to carry both must OR AllConnections in separately.
        /// </summary>
        All = CommissioningStateAsParent | ConnectionType | Description1 | Description2 | EnableMac | GatewayId | GsiType | IpAddress | Name | Reader | SaltoAddress | SiteId | Status
    }
}
