// Stand-in for DinkToPdf's document and settings types: an HTML-to-PDF document with its global and per-page settings.
using System.Collections.Generic;
using DinkToPdf.Contracts;

namespace DinkToPdf
{
    public enum Orientation
    {
        Landscape,
        Portrait
    }

    public enum PaperKind
    {
        Letter
    }

    public class GlobalSettings
    {
        public Orientation? Orientation { get; set; }

        public PaperKind PaperSize { get; set; } = PaperKind.Letter;

        public string DocumentTitle { get; set; }

        /// <summary>
        /// When set, the PDF is written to this path and Convert returns no bytes.
        /// </summary>
        public string Out { get; set; }
    }

    public class FooterSettings
    {
        public string Left { get; set; }

        public string Right { get; set; }
    }

    public class ObjectSettings
    {
        public string HtmlContent { get; set; }

        public FooterSettings FooterSettings { get; set; } = new FooterSettings();
    }

    public class HtmlToPdfDocument : IDocument
    {
        public GlobalSettings GlobalSettings { get; set; } = new GlobalSettings();

        public List<ObjectSettings> Objects { get; } = new List<ObjectSettings>();
    }
}
