/*
 * Prints badge images through a Nevron print dialog: one page for a single side, or two pages for
 * front then back. Each public method builds an NPrintDocument whose PrintPage handler puts the
 * image on a fixed 424 by 663 surface, evaluates it inside a themed generic document and paints it
 * into the printer's printable area. The shared pagePrintCase field links that handler to
 * CreateGenericDocument, which reads it to decide whether more pages follow.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov;

namespace Renvenor.Entrapass.Web.UI.Printing.Badge
{
	public class BadgePrintingViewModel : ViewModelBase
	{
		/// <summary>
		/// Replaced on every page, so only the latest page's visitor is held.
		/// </summary>
		NPaintVisitor visitor;
		/// <summary>
		/// 0 means single side, 1 means front, 2 means back.
		/// </summary>
		int pagePrintCase;

		public BadgePrintingViewModel()
		{
		}

		public void PrintBadgeOneSide(NImageSource image)
		{
			NPrintDocument printDocument = new NPrintDocument();
			printDocument.PrintPage += delegate (NPrintDocument doc, NPrintPageEventArgs args)
			{
				// Held at 0 so CreateGenericDocument sets HasMorePages to false after this page.
				pagePrintCase = 0;
				NDocumentBoxSurface surface = CreatePrintUI(image);
				CreateGenericDocument(surface, args);
			};

			CreatePrintDialog(printDocument);
		}

		public void PrintBadgeBothSides(NImageSource frontImage, NImageSource backImage)
		{
			// Reset before the dialog so the handler's first increment yields 1.
			pagePrintCase = 0;

			NPrintDocument printDocument = new NPrintDocument();
			printDocument.PrintPage += delegate (NPrintDocument doc, NPrintPageEventArgs args)
			{
				// Incremented before the switch: the first call gets 1 and prints the front, the
				// second gets 2 and prints the back, and any later call matches no case and draws
				// nothing.
				pagePrintCase++;

				switch (pagePrintCase)
				{
					case 1:
						{
							NDocumentBoxSurface surface = CreatePrintUI(frontImage);
							CreateGenericDocument(surface, args);
							break;
						}
					case 2:
						{
							NDocumentBoxSurface surface = CreatePrintUI(backImage);
							CreateGenericDocument(surface, args);
							break;
						}
				}
			};

			CreatePrintDialog(printDocument);

		}

		NDocumentBoxSurface CreatePrintUI(NImageSource image)
		{
			NDocumentBoxSurface surface = new NDocumentBoxSurface();
			surface.MinWidth = 424;
			surface.MinHeight = 663;
			surface.Width = 424;
			surface.Height = 663;

			NUserPanel panel = new NUserPanel();
			panel.MinWidth = 424;
			panel.MinHeight = 663;

			NImageBox imageBox = new NImageBox(new NImage(image));
			imageBox.Width = 424;
			imageBox.Height = 663;
			panel.Add(imageBox);

			surface.Content = panel;
			return surface;
		}

		void CreateGenericDocument(NDocumentBoxSurface surface, NPrintPageEventArgs args)
		{
			NGenericDocument<NDocumentBoxSurface> genericDocument = new NGenericDocument<NDocumentBoxSurface>()
			{
				Content = surface
			};

			genericDocument.StyleSheets.ApplyTheme(new DefaultTheme2());
			// Evaluated after the theme is applied, so painting sees the themed content.
			genericDocument.Evaluate();

			NMargins printMargins = NMargins.Zero;
			// The region starts at the origin, and the matrix shifts drawing by the printable
			// area's X and Y.
			NRegion printableArea = NRegion.FromRectangle(new NRectangle(0, 0,
				args.PrintableArea.Width, args.PrintableArea.Height));
			NMatrix matrix = new NMatrix(args.PrintableArea.X, args.PrintableArea.Y);

			// Every case builds the same visitor; only case 1 asks the printer for another page.
			switch (pagePrintCase)
			{
				case 0:
					visitor = new NPaintVisitor(args.Graphics, 300, matrix, printableArea);
					args.HasMorePages = false;
					break;
				case 1:
					visitor = new NPaintVisitor(args.Graphics, 300, matrix, printableArea);
					args.HasMorePages = true;
					break;
				case 2:
					visitor = new NPaintVisitor(args.Graphics, 300, matrix, printableArea);
					args.HasMorePages = false;
					break;
			}

			genericDocument.Content.VisitDisplaySubtree(visitor);
		}

		void CreatePrintDialog(NPrintDocument printDocument)
		{
			NPrintDialog printDialog = new NPrintDialog();
			printDialog.EnableCustomPageRange = true;
			printDialog.EnableCurrentPage = true;
			printDialog.PrintRangeMode = ENPrintRangeMode.All;
			// RequestShow only shows the dialog; pages print through the attached document's
			// PrintPage handler.
			printDialog.CustomPageRange = new NRangeI(1, 100);
			printDialog.NumberOfCopies = 1;
			printDialog.Collate = true;

			printDialog.PrintDocument = printDocument;
			printDialog.RequestShow();
		}
	}
}
