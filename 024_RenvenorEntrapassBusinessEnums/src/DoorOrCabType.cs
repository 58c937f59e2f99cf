namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// Sent to the server as its number, to list either the doors or the elevator cabs.
    /// </summary>
    public enum DoorOrCabType
    {
        Regular,
        Cab,
    }
}
