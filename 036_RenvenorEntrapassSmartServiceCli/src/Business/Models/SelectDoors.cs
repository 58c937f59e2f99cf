namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow SelectDoorType; the other members are the names callers use.
    /// </summary>
    public enum SelectDoors
    {
        Door1 = 0,
        Door2 = 1,
        Door1And2 = 2
    }
}
