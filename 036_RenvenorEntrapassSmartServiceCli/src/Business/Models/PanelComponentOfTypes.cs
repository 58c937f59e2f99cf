/*
 * Numbers the panel component kinds from 0 to 5, with the Intrusion variants first.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum PanelComponentOfTypes
    {
        IntrusionPartition = 0,
        IntrusionVirtualKeypad = 1,
        IntrusionZone = 2,
        Partition = 3,
        VirtualKeypad = 4,
        Zone = 5
    }
}
