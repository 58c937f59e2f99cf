using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    /// <summary>
    /// Flags; None is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum RelayExtraFieldType
    {
        None = 0,
        Standard = 0,
        ConnectionName = 1,
        ConnectionSiteId = 2,
        Id = 4,
        LocationFields = 8,
        State = 16
    }
}
