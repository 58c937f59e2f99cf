using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// Which doors a list asks for: those of an owner (0 for all), with or without undefined doors.
    /// </summary>
    public class DoorOptions
    {
        public int OwnerId { get; set; }

        public bool IncludeUndefined { get; set; }

        public PhysicalAddressType? PhysicalAddress { get; set; } = PhysicalAddressType.None;
    }
}
