/*
 * Prints one or two badge images to a named printer, taking the printer name, the first image path
 * and orientation, and an optional second image path and orientation from the command line. Main
 * sets up a PrintDocument, with landscape chosen from the first orientation and duplex from the
 * second, then starts the job. The static firstImagePrinted flag is shared by both print handlers:
 * until the first page sets it, they use the first image, and afterwards the second.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Renvenor.Entrapass.Printer {

	public enum PageOrientation
	{
		Horizontal = 0,
		Vertical = 1
	}

	internal class Program {
		/// <summary>
		/// Badge size in the same units as PrintableArea (hundredths of an inch); it caps the drawn
		/// rectangle.
		/// </summary>
		private const int BadgeWidth = 340;
		private const int BadgeHeight = 215;
		private static string firstImagePath;
		private static string secondImagePath;
		private static PageOrientation firstImageOrientation;
		private static PageOrientation secondImageOrientation;
		private static bool firstImagePrinted;


		private static void Main(string[] args) {
			string printerName = args[0];
			firstImagePath = args[1];
			// The orientation argument is an integer: 0 is Horizontal and 1 is Vertical.
			firstImageOrientation = (PageOrientation) Convert.ToInt32(args[2]);

			var pd = new PrintDocument() { PrinterSettings = { PrinterName = printerName}, PrintController = new StandardPrintController() };
			pd.PrinterSettings.DefaultPageSettings.Landscape = (firstImageOrientation == PageOrientation.Horizontal);

			// check if there is second image
			if (!String.IsNullOrEmpty(args[3])) {
				// At least four arguments are needed; an empty fourth one leaves secondImagePath
				// null, so only one page prints.
				secondImagePath = args[3];
				secondImageOrientation = (PageOrientation) Convert.ToInt32(args[4]);

				// duplex printing
				switch (secondImageOrientation) {
					// The duplex direction follows the second image's orientation.
					case PageOrientation.Horizontal:
						pd.PrinterSettings.Duplex = Duplex.Horizontal;
						break;
					case PageOrientation.Vertical:
						pd.PrinterSettings.Duplex = Duplex.Vertical;
						break;
				}

				// print all pages from 2
				pd.PrinterSettings.MinimumPage = 2;
				pd.PrinterSettings.PrintRange = PrintRange.AllPages;
			}

			// lets print
			pd.PrintPage += PdOnPrintPage;
			pd.QueryPageSettings += pd_QueryPageSettings;
			pd.Print();
		}

		/// <summary>
		/// Runs before each page and picks landscape for whichever image comes next, based on the
		/// flag.
		/// </summary>
		private static void pd_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			if (!firstImagePrinted) {
				var pd = sender as PrintDocument;
				if (pd != null)
					pd.PrinterSettings.DefaultPageSettings.Landscape = (firstImageOrientation == PageOrientation.Horizontal);
				e.PageSettings.Landscape = (firstImageOrientation == PageOrientation.Horizontal);
			} else {
				e.PageSettings.Landscape = (secondImageOrientation == PageOrientation.Horizontal);
			}

			// Highest print quality
			e.PageSettings.PrinterResolution.Kind = PrinterResolutionKind.High;
		}

		private static void PdOnPrintPage(object sender, PrintPageEventArgs ev) {
			//high print quality
			ev.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			ev.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			ev.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			ev.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			ev.Graphics.CompositingMode = CompositingMode.SourceCopy;

			if (!firstImagePrinted) {
				// first printing of first image
				PrintBadge(firstImagePath, BadgeWidth, BadgeHeight, firstImageOrientation, ev);
				// The flag must be set before the next QueryPageSettings and PrintPage calls so
				// that they switch to the second image.
				firstImagePrinted = true;

				// check if more images to print
				if (!String.IsNullOrEmpty(secondImagePath)) ev.HasMorePages = true;
			} else {
				PrintBadge(secondImagePath, BadgeWidth, BadgeHeight, secondImageOrientation, ev);
			}
		}

		/// <summary>
		/// Loads the image and stretches it into the printable area, turned to match the
		/// orientation and capped at the badge size; the rectangle keeps the printable area's
		/// origin.
		/// </summary>
		private static void PrintBadge(string sImagePath, int iBadgeWidth, int iBadgeHeight, PageOrientation poImageOrientation, PrintPageEventArgs ev)
		{
			Image img = Image.FromFile(sImagePath);
			RectangleF printRectangle = ev.PageSettings.PrintableArea;

			// check landscape
			ev.PageSettings.Landscape = (poImageOrientation == PageOrientation.Horizontal);

			// check orientation and size
			if (poImageOrientation == PageOrientation.Vertical) {
				int tmp = iBadgeWidth;
				iBadgeWidth = iBadgeHeight;
				iBadgeHeight = tmp;
			}
			if (poImageOrientation == PageOrientation.Horizontal) {
				if (printRectangle.Width < printRectangle.Height) {
					float tmp = printRectangle.Width;
					printRectangle.Width = printRectangle.Height;
					printRectangle.Height = tmp;
				}
			} else {
				if (printRectangle.Width > printRectangle.Height) {
					float tmp = printRectangle.Width;
					printRectangle.Width = printRectangle.Height;
					printRectangle.Height = tmp;
				}
			}
			// Example: a Vertical badge becomes 215x340, so an 800x1050 area stays upright and is
			// capped to 215x340.
			if (printRectangle.Width > iBadgeWidth) printRectangle.Width = iBadgeWidth;
			if (printRectangle.Height > iBadgeHeight) printRectangle.Height = iBadgeHeight;

			ev.Graphics.DrawImage(img, printRectangle);
		}
    }
}
