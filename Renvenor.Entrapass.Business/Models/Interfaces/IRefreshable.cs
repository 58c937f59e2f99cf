namespace Renvenor.Entrapass.Business.Models.Interfaces
{
    /// <summary>
    /// A component shown on a screen whose state the components states manager refreshes.
    /// </summary>
    public interface IRefreshable
    {
    }
}
