using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// Flags; Standard is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum ControllerExtraFieldType
    {
        Standard = 0
    }
}
