using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    /// <summary>
    /// Which relays a list asks for: those of an owner (0 for all), with or without undefined
    /// relays and group members.
    /// </summary>
    public class RelayOptions
    {
        public int OwnerId { get; set; }

        public bool IncludeUndefined { get; set; }

        public bool AssociateGroup { get; set; }

        public PhysicalAddressType? PhysicalAddress { get; set; } = PhysicalAddressType.None;
    }
}
