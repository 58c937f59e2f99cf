using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// Flags; Standard is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum DoorExtraFieldType
    {
        Standard = 0,
        Id = 1,
        ListItems = 2,
        LocationFields = 4,
        State = 8,
        All = Id | ListItems | LocationFields | State
    }
}
