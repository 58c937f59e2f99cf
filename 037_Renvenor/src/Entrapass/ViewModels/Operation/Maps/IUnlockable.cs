namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// The unlockable interface
    /// </summary>
    public interface IUnlockable
    {
        /// <summary>
        /// Gets or sets the unlock time
        /// </summary>
        System.TimeSpan? TimeToUnlock { get; set; }
    }
}
