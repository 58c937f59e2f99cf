/*
 * Keeps a top-level window field, and the constructor calls InitializeComponent, whose empty body
 * builds no window.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Nevron.Nov.Widgets;
using Nevron.Nov.Graphics;
using Nevron.Nov.DataVisualization;
using Nevron.Nov.Text;

namespace Renvenor.Entrapass.Web.UI.Printing.Badge
{
	public class BadgePrintingWindow
	{
		NTopLevelWindow badgePrintingWindow;

		public BadgePrintingWindow()
		{
			this.InitializeComponent();
		}

		void InitializeComponent()
		{
		}
	}
}
