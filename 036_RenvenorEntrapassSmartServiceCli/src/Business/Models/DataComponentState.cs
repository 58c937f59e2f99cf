namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Tells the server whether a component sent inside another one is new or changed.
    /// </summary>
    public enum DataComponentState
    {
        Unchanged,
        Added,
        Updated,
        Deleted
    }
}
