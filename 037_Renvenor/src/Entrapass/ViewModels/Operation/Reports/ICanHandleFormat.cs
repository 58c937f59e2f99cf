namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The can handle format Interface.
    /// </summary>
    public interface ICanHandleFormat
    {
        /// <summary>
        /// Determines if the current object can hanlde the Document format.
        /// </summary>
        /// <param name="format">The format to handle.</param>
        /// <returns>
        /// <c>true</c> if the current object can handle the format specified; otherwise, <c>false</c>.
        /// </returns>
        bool CanHandleFormat(RenvenorExportFormat format);
    }
}
