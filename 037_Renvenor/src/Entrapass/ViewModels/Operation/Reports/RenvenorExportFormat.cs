namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The renvenor export format enumeration.
    /// </summary>
    public enum RenvenorExportFormat
    {
        /// <summary>
        /// The default format.
        /// </summary>
        Default = 0,

        /// <summary>
        /// The csv format.
        /// </summary>
        Csv = 1,

        /// <summary>
        /// The Microsoft Excel format.
        /// </summary>
        ExcelML = 2,

        /// <summary>
        /// The plain text format.
        /// </summary>
        Text = 3,

        /// <summary>
        /// The portable document format.
        /// </summary>
        Pdf = 4,

        /// <summary>
        /// The printing format.
        /// </summary>
        Print = 5
    }
}
