using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Task
{
    /// <summary>
    /// Flags; Standard is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum TaskExtraFieldType
    {
        Standard = 0,
        Description = 1,
        RuntimeOrHourType = 2
    }
}
