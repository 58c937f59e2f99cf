using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Renvenor.Entrapass.Printer;

namespace Renvenor.Entrapass.Business.Printing
{
    /// <summary>
    /// Prints badges through the badge printer (Renvenor.Entrapass.Printer.exe, next to this
    /// assembly): each side's BMP goes to a file, and the printer program is run with the printer's
    /// name, the files and their orientations.
    /// </summary>
    public static class PrinterService
    {
        /// <summary>
        /// The printers installed on this computer.
        /// </summary>
        public static IEnumerable<PrinterInformation> LoadPrinters()
        {
            return PrinterSettings.InstalledPrinters.Cast<string>().Select(name => new PrinterInformation(name));
        }

        /// <summary>
        /// Prints one side of a badge.
        /// </summary>
        public static IObservable<Unit> PrintBmp(string printerName, MemoryStream image, PageOrientation orientation)
        {
            return Observable.Start(() =>
            {
                var file = ToFile(image);
                try
                {
                    Print(printerName, file, orientation, null, orientation);
                }
                finally
                {
                    File.Delete(file);
                }
            });
        }

        /// <summary>
        /// Prints both sides of a badge in one job (the back on the second page, duplex).
        /// </summary>
        public static IObservable<Unit> PrintAllBmp(string printerName, MemoryStream frontImage, PageOrientation frontOrientation, MemoryStream backImage, PageOrientation backOrientation)
        {
            return Observable.Start(() =>
            {
                var front = ToFile(frontImage);
                var back = ToFile(backImage);
                try
                {
                    Print(printerName, front, frontOrientation, back, backOrientation);
                }
                finally
                {
                    File.Delete(front);
                    File.Delete(back);
                }
            });
        }

        private static string ToFile(MemoryStream image)
        {
            var file = Path.Combine(Path.GetTempPath(), "badge-" + Guid.NewGuid().ToString("N") + ".bmp");
            File.WriteAllBytes(file, image.ToArray());
            return file;
        }

        private static void Print(string printerName, string front, PageOrientation frontOrientation, string back, PageOrientation backOrientation)
        {
            var arguments = string.Format("\"{0}\" \"{1}\" {2} \"{3}\" {4}", printerName, front, (int)frontOrientation, back ?? string.Empty, (int)backOrientation);
            var program = typeof(PageOrientation).Assembly.Location;
            using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("The badge printer ended with code " + process.ExitCode + ".");
                }
            }
        }
    }
}
