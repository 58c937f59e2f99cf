namespace Renvenor.Entrapass.ViewModels.Enums
{
    /// <summary>
    /// The import result type.
    /// </summary>
    public enum ImportCardActionResultType
    {
        /// <summary>
        /// The error.
        /// </summary>
        Error = 0,

        /// <summary>
        /// The add.
        /// </summary>
        Add = 1,

        /// <summary>
        /// The update.
        /// </summary>
        Update = 2,

        /// <summary>
        /// The delete.
        /// </summary>
        Delete = 3, 
    }
}
