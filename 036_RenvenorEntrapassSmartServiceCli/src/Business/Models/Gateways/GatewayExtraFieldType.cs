using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    /// <summary>
    /// Flags; Default is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum GatewayExtraFieldType
    {
        Default = 0,
        Standard = 0,
        Undefined = 0,
        GSIType = 1,
        Integrated = 2,
        MultiSiteProperty = 4,
        Site = 8
    }
}
