// Stand-in for DinkToPdf's converters and native tools: instead of the wkhtmltox library, the
// document is handed to the wkhtmltopdf command (Debian package wkhtmltopdf).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DinkToPdf.Contracts;

namespace DinkToPdf
{
    public class PdfTools : ITools
    {
        /// <summary>
        /// The command run for each conversion.
        /// </summary>
        public string Command { get; set; } = "wkhtmltopdf";
    }

    public class BasicConverter : IConverter
    {
        public BasicConverter(ITools tools)
        {
            Tools = tools;
        }

        public ITools Tools { get; }

        public virtual byte[] Convert(IDocument document)
        {
            var pdf = (HtmlToPdfDocument)document;
            string folder = Path.Combine(Path.GetTempPath(), "dinktopdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var arguments = new List<string> { "--quiet" };
                // Only Orientation, PaperSize, DocumentTitle and Out of the global settings reach
                // the command, with each object's HtmlContent and footer Left and Right. In this
                // stub every other setting, such as margins or an object's Page, is ignored.
                // DinkToPdf instead applies them all to wkhtmltox.
                GlobalSettings settings = pdf.GlobalSettings;
                if (settings.Orientation.HasValue)
                {
                    arguments.Add("--orientation");
                    arguments.Add(settings.Orientation.Value.ToString());
                }
                arguments.Add("--page-size");
                arguments.Add(settings.PaperSize.ToString());
                if (!string.IsNullOrEmpty(settings.DocumentTitle))
                {
                    arguments.Add("--title");
                    arguments.Add(settings.DocumentTitle);
                }

                int index = 0;
                foreach (ObjectSettings page in pdf.Objects)
                {
                    string html = Path.Combine(folder, (index++) + ".html");
                    File.WriteAllText(html, page.HtmlContent ?? string.Empty);
                    arguments.Add("page");
                    arguments.Add(html);
                    AddFooter(arguments, "--footer-left", page.FooterSettings?.Left);
                    AddFooter(arguments, "--footer-right", page.FooterSettings?.Right);
                }

                string output = string.IsNullOrEmpty(settings.Out) ? Path.Combine(folder, "out.pdf") : settings.Out;
                arguments.Add(output);
                Run(arguments);
                return string.IsNullOrEmpty(settings.Out) ? File.ReadAllBytes(output) : new byte[0];
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static void AddFooter(List<string> arguments, string option, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // wkhtmltopdf names the last page [topage]; DinkToPdf's settings say [toPage].
                arguments.Add(option);
                arguments.Add(text.Replace("[toPage]", "[topage]"));
            }
        }

        private void Run(IEnumerable<string> arguments)
        {
            var start = new ProcessStartInfo(((PdfTools)Tools).Command, string.Join(" ", arguments.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            // Debian's build runs its Qt without a display on the offscreen platform.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("QT_QPA_PLATFORM")))
            {
                start.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";
            }
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("wkhtmltopdf failed (" + process.ExitCode + "): " + error);
                }
            }
        }

        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    /// <summary>
    /// One conversion at a time, as the native library allows.
    /// </summary>
    public class SynchronizedConverter : BasicConverter
    {
        private readonly object gate = new object();

        public SynchronizedConverter(ITools tools) : base(tools)
        {
        }

        /// <summary>
        /// This stub serializes conversions with a lock on the calling thread. DinkToPdf's
        /// SynchronizedConverter instead runs every conversion on one dedicated thread.
        /// </summary>
        public override byte[] Convert(IDocument document)
        {
            lock (gate)
            {
                return base.Convert(document);
            }
        }
    }
}
