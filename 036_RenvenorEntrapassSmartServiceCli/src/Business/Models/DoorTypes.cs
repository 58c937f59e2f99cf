namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow DoorType; the other members are the names callers use.
    /// </summary>
    public enum DoorTypes
    {
        Access = 0,
        Entry = 1,
        Exit = 2,
        Door = 3,
        Elevator = 4,
        Extended = 5,
        NormalDoor = 6,
        NvrDoor = 7
    }
}
