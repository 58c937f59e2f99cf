using DinkToPdf;
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Web.Business.Models.Export;

namespace Renvenor.Entrapass.Web.Business.Models
{
    /// <summary>
    /// Settings for a PDF export that is produced with DinkToPdf.
    /// </summary>
    public class ExportModel
    {
        /// <summary>
        /// Gets or sets the display page numbers.
        /// </summary>
        /// <value>
        /// The show page.
        /// </value>
        public bool ShowPages { get; set; } = true;

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>
        /// The orientation.
        /// </value>
        public Orientation Orientation
        {
            // Defaults to portrait orientation on letter paper.
            get; set;
        } = Orientation.Portrait;

        /// <summary>
        /// The size of the paper in the new document
        /// </summary>
        public PaperKind PaperSize { get; set; } = PaperKind.Letter;

        /// <summary>
        /// The export title
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the sub title.
        /// </summary>
        /// <value>
        /// Sub title.
        /// </value>
        public string SubTitle { get; set; }
        /// <summary>
        /// The filters applied
        /// </summary>
        public string Filters { get; set; }
        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime { get => DateTime.Now; }
        /// <summary>
        /// The logo that will be displayed in the report. 
        /// </summary>
        public byte[] Logo { get; set; }

        /// <summary>
        /// Target location of the export; nothing in this class sets or checks it.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the export content models.
        /// </summary>
        /// <value>
        /// The export content models.
        /// </value>
        public IEnumerable<ExportContentModel> ExportContentModels { get; set; }
    }
}
