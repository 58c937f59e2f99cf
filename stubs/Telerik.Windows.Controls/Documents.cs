// Stands for Telerik's rich document model (Telerik.Windows.Documents.Model: RadDocument, its sections,
// paragraphs, spans and tables) and its format providers (Telerik.Windows.Documents.FormatProviders: plain
// text, HTML, PDF), which the desktop client's report builders fill and its exporters write. The document
// holds its blocks as given; the providers write them out: text as lines (a table row's cells separated by
// tabs), HTML as headings, paragraphs and tables, PDF as that HTML handed to the wkhtmltopdf command
// (Debian package wkhtmltopdf). Nothing is laid out or rendered on screen.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.Model
{
    public class RadDocument
    {
        public Collection<Section> Sections { get; } = new Collection<Section>();
    }

    public class Section
    {
        public Collection<Block> Blocks { get; } = new Collection<Block>();
    }

    public abstract class Block
    {
    }

    public class Paragraph : Block
    {
        public double FontSize { get; set; }

        public double SpacingBefore { get; set; }

        public Collection<Inline> Inlines { get; } = new Collection<Inline>();

        /// <summary>
        /// The paragraph's text: its spans' texts one after the other.
        /// </summary>
        public string Text
        {
            get { return string.Concat(Inlines.OfType<Span>().Select(span => span.Text)); }
        }
    }

    public abstract class Inline
    {
    }

    public class Span : Inline
    {
        // Kept as the OpenType weight (400 normal, 700 bold) so that the class holds no PresentationCore field.
        private int weight = 400;

        public Span()
        {
        }

        public Span(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public FontWeight FontWeight
        {
            get { return FontWeight.FromOpenTypeWeight(weight); }
            set { weight = value.ToOpenTypeWeight(); }
        }

        public bool IsBold
        {
            get { return weight >= 600; }
        }
    }

    public class Table : Block
    {
        public Collection<TableRow> Rows { get; } = new Collection<TableRow>();
    }

    public class TableRow
    {
        public Collection<TableCell> Cells { get; } = new Collection<TableCell>();
    }

    public class TableCell
    {
        public Collection<Block> Blocks { get; } = new Collection<Block>();

        /// <summary>
        /// The cell's share of the table's width, in percent.
        /// </summary>
        public float PreferredWidthInPercent { get; set; }

        public string Text
        {
            get { return string.Join("\n", Blocks.OfType<Paragraph>().Select(p => p.Text)); }
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders
{
    public interface IDocumentFormatProvider
    {
        void Export(RadDocument document, Stream output);
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Txt
{
    public class TxtFormatProvider : IDocumentFormatProvider
    {
        public void Export(RadDocument document, Stream output)
        {
            var writer = new StreamWriter(output, new UTF8Encoding(false));
            foreach (Block block in document.Sections.SelectMany(section => section.Blocks))
            {
                var paragraph = block as Paragraph;
                if (paragraph != null)
                    writer.WriteLine(paragraph.Text);
                var table = block as Table;
                if (table != null)
                    foreach (TableRow row in table.Rows)
                        writer.WriteLine(string.Join("\t", row.Cells.Select(cell => cell.Text.Replace("\n", " "))));
            }
            writer.Flush();
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    public class HtmlFormatProvider : IDocumentFormatProvider
    {
        public void Export(RadDocument document, Stream output)
        {
            var writer = new StreamWriter(output, new UTF8Encoding(false));
            writer.Write(Export(document));
            writer.Flush();
        }

        public string Export(RadDocument document)
        {
            var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body>\n");
            foreach (Block block in document.Sections.SelectMany(section => section.Blocks))
            {
                var paragraph = block as Paragraph;
                if (paragraph != null)
                    html.AppendFormat("<p style=\"font-size:{0}pt;margin-top:{1}pt\">{2}</p>\n",
                        paragraph.FontSize > 0 ? paragraph.FontSize : 10, paragraph.SpacingBefore, Inlines(paragraph));
                var table = block as Table;
                if (table != null)
                {
                    html.Append("<table border=\"1\" cellspacing=\"0\" style=\"width:100%\">\n");
                    foreach (TableRow row in table.Rows)
                    {
                        html.Append("<tr>");
                        foreach (TableCell cell in row.Cells)
                            html.AppendFormat("<td style=\"width:{0}%\">{1}</td>", cell.PreferredWidthInPercent,
                                string.Join("<br/>", cell.Blocks.OfType<Paragraph>().Select(Inlines)));
                        html.Append("</tr>\n");
                    }
                    html.Append("</table>\n");
                }
            }
            return html.Append("</body></html>\n").ToString();
        }

        private static string Inlines(Paragraph paragraph)
        {
            return string.Concat(paragraph.Inlines.OfType<Span>().Select(span =>
            {
                string text = WebUtility.HtmlEncode(span.Text ?? string.Empty).Replace("\n", "<br/>");
                return span.IsBold ? "<b>" + text + "</b>" : text;
            }));
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Pdf
{
    public class PdfFormatProvider : IDocumentFormatProvider
    {
        /// <summary>
        /// Telerik's PdfFormatProvider lays the document out and writes the PDF itself. This stub
        /// instead writes the HTML export into a new temporary folder, runs the wkhtmltopdf command
        /// on it, and copies the resulting file to output. It throws InvalidOperationException,
        /// with the tool's error output, when the tool exits with a nonzero code or writes no file.
        /// The folder is deleted afterwards in every case.
        /// </summary>
        public void Export(RadDocument document, Stream output)
        {
            string folder = Path.Combine(Path.GetTempPath(), "radpdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string html = Path.Combine(folder, "document.html");
                string pdf = Path.Combine(folder, "document.pdf");
                File.WriteAllText(html, new Html.HtmlFormatProvider().Export(document));
                var start = new ProcessStartInfo("wkhtmltopdf", "--quiet \"" + html + "\" \"" + pdf + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                using (Process process = Process.Start(start))
                {
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0 || !File.Exists(pdf))
                        throw new InvalidOperationException("wkhtmltopdf failed: " + error);
                }
                using (FileStream file = File.OpenRead(pdf))
                    file.CopyTo(output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
