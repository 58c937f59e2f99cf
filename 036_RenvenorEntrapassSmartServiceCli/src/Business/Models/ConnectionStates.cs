namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow ConnectionStateType; the other members are the names callers use.
    /// </summary>
    public enum ConnectionStates
    {
        Unknown = 0,
        Connected = 1,
        Failed = 2
    }
}
