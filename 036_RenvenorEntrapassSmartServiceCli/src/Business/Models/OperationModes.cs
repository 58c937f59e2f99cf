namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow OperationModeType; the other members are the names callers use.
    /// </summary>
    public enum OperationModes
    {
        Normal = 0,
        Inverse = 1,
        Auto = 2,
        Silent = 3
    }
}
