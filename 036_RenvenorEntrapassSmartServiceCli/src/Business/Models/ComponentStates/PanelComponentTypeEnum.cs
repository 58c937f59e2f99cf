/*
 * Enumerates panel component types with explicit values 1 to 9, so zero, the default, is not a
 * named type.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public enum PanelComponentTypeEnum
    {
        Zone = 1,
        Partition = 2,
        User = 3,
        Keypad = 4,
        Output = 5,
        Group = 6,
        System = 7,
        Point = 8,
        VirtualZone = 9
    }
}
