namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow ComponentStateInfoType; the other members are the names callers use.
    /// </summary>
    public enum ComponentStateInfos
    {
        Undefined = 0,
        Defined = 1,
        Deleted = 2
    }
}
