namespace Renvenor.Entrapass.Web.UI.Controls.Pagination
{
    using System;

    /// <summary>
    /// Provides arguments that are needed for the generic Pagination click event args
    /// </summary>
    public class PaginationEventArgs : EventArgs
    {
        /// <summary>
        /// Start and End mean the first or last page was reached; Backward and Forward mean a move
        /// between them.
        /// </summary>
        public PaginationDirection Direction { get; set; }
    }
}
