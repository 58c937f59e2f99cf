/*
 * Lists sub-component kinds numbered 0 to 12. The default value is AlarmArea, not None or Unknown.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum SubComponentType
    {
        AlarmArea = 0,
        Ignore = 1,
        IntrusionPartition = 2,
        IntrusionTroubleManager = 3,
        IntrusionZone = 4,
        Keypad = 5,
        None = 6,
        Partition = 7,
        Undefined = 8,
        Unknown = 9,
        /// <summary>
        /// VirtualKeyPad (10) and VirtualKeypad (11) are distinct values and never compare equal.
        /// </summary>
        VirtualKeyPad = 10,
        VirtualKeypad = 11,
        Zone = 12
    }
}
