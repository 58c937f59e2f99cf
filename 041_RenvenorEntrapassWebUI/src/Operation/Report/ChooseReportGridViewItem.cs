/*
 * Builds one fixed-size report tile for the report grid, with an image on top, the report name
 * below it and a one-line description last. The constructor stores its arguments before building
 * the widgets, because InitializeComponents reads those fields. The quick-report flag only changes
 * which style class the image box gets.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.GridView;

namespace Renvenor.Entrapass.Web.UI.Operation.Report
{
	public class ChooseReportGridViewItem : GridViewItem
	{
		public ChooseReportGridViewItem(NImage image, string reportName, string text, bool isQuickReport = false) : base(false)
		{
			// These fields must be set before InitializeComponents runs, since it builds the image
			// box and labels from them.
			this.isQuickReport = isQuickReport;
			this.image = image;
			reportNameText = reportName;
			reportDescriptionText = text;
			InitializeComponents();
		}

		/// <summary>
		/// Every tile reports the same 389 by 321 size and 30 spacing, whatever the length of its
		/// name or description.
		/// </summary>
		public override double GridItemWidth()
		{
			return 389;
		}

		public override double GridItemHeight()
		{
			return 321;
		}

		public override double GridItemSpacing()
		{
			return 30;
		}

		private void InitializeComponents()
		{
			contentStackPanel = new NStackPanel { UserClass = "ReportButtonContentStackPanel" };

			imageStackPanel = new NStackPanel { UserClass = "ReportButtonImageStackPanel" };

			imageBox = new NImageBox(image)
			{
				UserClass = "ReportButtonImageDimensions"
			};
			// This replaces the image box's user class rather than adding to it, so a quick-report
			// tile gets only the quick-report image style.
			if (isQuickReport)
			{
				imageBox.UserClass = "ReportButtonImageDimensionsQuickReport";
			}
			imageBox.ImageMapping = new NFitAndAlignTextureMapping(Nevron.Nov.ENHorizontalAlignment.Center, Nevron.Nov.ENVerticalAlignment.Center);

			reportNameLabel = new CH3Label(reportNameText) { UserClass = "ReportButtonLabel" };

			// NoWrap keeps the description on a single line, so long text is not wrapped onto more
			// lines.
			textLabel = new CH5Label(reportDescriptionText) { UserClass = "Ch5LabelGreyText", TextWrapMode = ENTextWrapMode.NoWrap, TextAlignment = Nevron.Nov.UI.ENContentAlignment.MiddleCenter };

			imageStackPanel.Add(imageBox);

			contentStackPanel.Add(imageStackPanel);
			contentStackPanel.Add(reportNameLabel);
			contentStackPanel.Add(textLabel);

			// container comes from the base class; setting it top-to-bottom stacks the content
			// panel vertically inside the tile.
			container.Direction = Nevron.Nov.Layout.ENHVDirection.TopToBottom;
			container.Add(contentStackPanel);
		}

		NImage image;
		string reportDescriptionText;
		string reportNameText;
		bool isQuickReport;

		NStackPanel contentStackPanel;
		NStackPanel imageStackPanel;

		CH3Label reportNameLabel;
		CH5Label textLabel;

		NImageBox imageBox;
	}
}
