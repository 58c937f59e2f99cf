namespace Renvenor.Entrapass.Business.Models.Interfaces
{
    /// <summary>
    /// An item that can be chosen only once among its kind, known by its id.
    /// </summary>
    public interface IRestrictable
    {
        string ItemID { get; }
    }
}
