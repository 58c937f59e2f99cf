using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Groups
{
    /// <summary>
    /// Flags; NONE is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum FloorGroupExtraFieldType
    {
        NONE = 0,
        Standard = 0,
        Undefined = 0,
        AllValid = 1,
        ConnectionId = 2,
        Description = 4,
        GatewayId = 8,
        ItemCount = 16,
        SiteId = 32
    }
}
