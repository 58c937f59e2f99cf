namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow CallbackType; the other members are the names callers use.
    /// </summary>
    public enum Callbacks
    {
        NoCall = 0,
        Call = 1
    }
}
