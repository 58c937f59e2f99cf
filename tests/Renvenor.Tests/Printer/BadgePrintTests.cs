/*
 * Prints badge images through the printer program and counts the pages of the PDF that comes out.
 * Each test writes red PNGs into a fresh temporary folder and passes their paths, with the other
 * arguments, to Print. Print runs the program and polls the cups-pdf output folder found by
 * CupsPdfFolder, and PageCount then counts page objects in the file. The folder is created in the
 * constructor and removed with everything in it by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Renvenor.Entrapass.Printer;
using Xunit;

namespace Renvenor.Tests.Printer
{
    // Prints through the CUPS queue PDF (cups-pdf) that .ci/run sets up, and reads the PDF it writes.
    public class BadgePrintTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test gets its own folder name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "badge-" + Guid.NewGuid().ToString("N"));

        public BadgePrintTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void FrontOnlyBadgePrintsOnePage()
        {
            var pdf = Print(Png("front.png", 34, 21), "0", "");

            Assert.Equal(1, PageCount(pdf));
        }

        [Fact]
        public void FrontAndBackBadgePrintsTwoPages()
        {
            var pdf = Print(Png("front.png", 34, 21), "0", Png("back.png", 21, 34), "1");

            Assert.Equal(2, PageCount(pdf));
        }

        private string Png(string name, int width, int height)
        {
            var path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        // Runs Program.Main in its own application domain (it keeps its state in static fields), then
        // waits for the PDF that cups-pdf writes into its output folder.
        private static string Print(params string[] args)
        {
            var folder = CupsPdfFolder();
            // Paths and write times are recorded before printing, so a file counts as new only if
            // it is absent here or was rewritten since.
            var before = Pdfs(folder);
            var domain = AppDomain.CreateDomain("printer");
            try
            {
                // ExecuteAssembly runs the printer program's entry point and returns when it does.
                // PDF, the queue name, is put in front of the test's arguments.
                domain.ExecuteAssembly(typeof(PageOrientation).Assembly.Location, new[] { "PDF" }.Concat(args).ToArray());
            }
            finally
            {
                // Unloading in finally discards the program's static state even when it throws.
                AppDomain.Unload(domain);
            }
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                // Picks the newest of the new or rewritten PDFs, or null while none has appeared.
                var written = Pdfs(folder).Where(p => !before.TryGetValue(p.Key, out var t) || t != p.Value)
                    .OrderByDescending(p => p.Value).Select(p => p.Key).FirstOrDefault();
                // A file ending in %%EOF is taken as fully written. A partial file is polled again
                // after 200 ms, for up to 60 seconds.
                if (written != null && Encoding.ASCII.GetString(File.ReadAllBytes(written)).TrimEnd().EndsWith("%%EOF"))
                    return written;
                Thread.Sleep(200);
            }
            throw new TimeoutException("no PDF from cups-pdf in " + folder);
        }

        /// <summary>
        /// A missing output folder gives an empty snapshot rather than an exception.
        /// </summary>
        private static Dictionary<string, DateTime> Pdfs(string folder) =>
            Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.pdf").ToDictionary(p => p, File.GetLastWriteTimeUtc)
                : new Dictionary<string, DateTime>();

        // cups-pdf writes to its "Out" folder (Debian: ${HOME}/PDF), with the home of the job's user
        // from the password file: /root/PDF when run as root.
        private static string CupsPdfFolder()
        {
            var user = Environment.UserName;
            // The sixth colon-separated field of the passwd line is the user's home. The profile
            // folder is used when no line matches.
            var home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':'))
                .Where(f => f.Length > 5 && f[0] == user).Select(f => f[5]).FirstOrDefault()
                ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Commented lines start with # and never match ^Out, and the last matching line is
            // used.
            var outLine = File.ReadAllLines("/etc/cups/cups-pdf.conf").Select(l => l.Trim())
                .LastOrDefault(l => Regex.IsMatch(l, @"^Out\s"));
            // Substring(3) drops the Out keyword. Without such a line the spool default is used.
            var folder = outLine?.Substring(3).Trim() ?? "/var/spool/cups-pdf/${USER}";
            // Example: Out ${HOME}/PDF for root with home /root gives /root/PDF.
            return folder.Replace("${HOME}", home).Replace("${USER}", user);
        }

        /// <summary>
        /// The lookahead skips /Type /Pages, the page-tree node, so a two-page file counts 2, not
        /// 3.
        /// </summary>
        private static int PageCount(string pdf) =>
            Regex.Matches(Encoding.ASCII.GetString(File.ReadAllBytes(pdf)), @"/Type\s*/Page(?![a-z])").Count;
    }
}
