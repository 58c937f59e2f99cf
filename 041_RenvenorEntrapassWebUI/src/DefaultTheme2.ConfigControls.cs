/*
 * Builds Nevron style rules for the controller, door and visitor-call configuration screens of
 * this theme. Each method asks GetRule for a rule that matches a widget schema plus user-class,
 * parent and child contexts. It then sets sizes, spacing, placement, padding, fonts and colors on
 * that rule, either through the theme's helper methods or by calling Set directly. The methods
 * return nothing and keep no state of their own; they read only theme-wide values such as
 * SmallFontSize, SystemXLargeSpacing and ThemeColors. A widget gets these styles only when it
 * carries the matching user-class string, so changing a class name here or in a control stops the
 * styling without any error.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Styles;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : Nevron.Nov.UI.NWindows8Theme
	{
		/// <summary>
		/// Styles the controller configuration panel: its stack sections, title, pair boxes, the
		/// red-bordered reader warning block, and the controller picture with its caption pair box.
		/// </summary>
		private void CreateControllerConfigControlStyles()
		{
			// The two InParentContext steps mean this image box sits two levels below the element
			// with the ControllerImage class, not directly inside it; the pair box on the next
			// line is the direct child.
			var controllerConfigImageStyle = GetRule(NImageBox.NImageBoxSchema, InParentContext, InParentContext, CreateUserClassContext("ControllerImage"));
			var controllerImagePairStyle = GetRule(NPairBox.NPairBoxSchema, InParentContext, CreateUserClassContext("ControllerImage"));
			var controllerConfigControlStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControl"));
			var controllerConfigTitleStyle = GetRule(Controls.CH4Label.CH4LabelSchema, CreateUserClassContext("ControllerConfigTitle"));
			var controllerConfigPairBoxStyle = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("ControllerConfigPairBox"));
			// The class strings carry their intended sizes (15LR, 30, 15). The values set further
			// down must stay in line with those names, because controls choose the class by that
			// name.
			var controllerConfigStackRightLRPaddingStyle =
				GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControlStack15LRPadding"));
			var controllerConfigControlStackStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControlStackSize"));
			var controllerConfigControlStackLighterGreyBackStyle =
				GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControlStackLighterGreyBack"));
			var controllerConfigControlStackSolidPaddingStyle =
				GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControlStack30Padding"));
			var controllerConfigControlStackStyleStacked =
				GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigControlStack15Padding"));

			// Only the LighterGrey class gets a background, so a section stays transparent unless
			// it adds that class next to its padding class.
			Background(controllerConfigControlStackLighterGreyBackStyle, ThemeColors.LighterGrey);
			// NMargins takes left, top, right and bottom here, so only the bottom gets 25; this
			// spaces consecutive controller config controls vertically.
			Padding(controllerConfigControlStyle, new NMargins(0, 0, 0, 25));
			Padding(controllerConfigControlStackSolidPaddingStyle, new NMargins(30.0));
			Padding(controllerConfigControlStackStyleStacked, new NMargins(15));
			// The title's bottom padding reuses SmallFontSize, so the gap under the title scales
			// if the theme font size changes.
			Padding(controllerConfigTitleStyle, new NMargins(0, 0, 0, SmallFontSize));
			Padding(controllerConfigPairBoxStyle, new NMargins(15, 0));


		// This is only a preferred width of 400, so the layout can still give the stack a
		// different size when space is short or extra. The warning block below uses a hard
		// MaxWidth of 400 instead.
		double width = 400.0;
			controllerConfigControlStackStyle.Set(NBoxElement.PreferredWidthProperty, width);

			// This sets the same 15-left/right, zero-top/bottom padding as the
			// ControllerConfigPairBox rule, but for stack panels with the 15LRPadding class.
			Padding(controllerConfigStackRightLRPaddingStyle, new NMargins(15,0));


			var controllerConfigReaderWarningStyle =
				GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerConfigReaderWarning"));
			// A filled red border with corner radii of 5. BorderThickness below sets it to 1 on
			// every side; without that thickness the border has nothing to draw.
			var nBorder = NBorder.CreateFilledBorder(NColor.Red);
			nBorder.SetRadiuses(5);
			controllerConfigReaderWarningStyle.Set(NBoxElement.MaxWidthProperty, 400.00);
			Padding(controllerConfigReaderWarningStyle, new NMargins(15));
			Border(controllerConfigReaderWarningStyle, nBorder);
			BorderThickness(controllerConfigReaderWarningStyle, new NMargins(1));
			
			// Pair boxes directly inside the warning block (its header rows) lose all padding and
			// margins, so icon and text sit flush inside the 15 padding of the warning itself.
			var controllerConfigControlWarningHeaderChildren =
				GetRule(NPairBox.NPairBoxSchema, CreateChildOfUserClassContext("ControllerConfigReaderWarning"));
			controllerConfigControlWarningHeaderChildren.Set(NPairBox.PaddingProperty, NMargins.Zero, true);
			controllerConfigControlWarningHeaderChildren.Set(NPairBox.MarginsProperty, NMargins.Zero, true);

			// Icon-font labels whose parent is a direct child of the warning get the H2-size icon
			// font in red. The true flag is passed as it is elsewhere for rules meant to win over
			// other matching rules.
			var controllerConfigControlWarningHeaderChildrenResources =
				GetRule(Controls.CFSLabel.CFSLabelSchema, InParentContext, CreateChildOfUserClassContext("ControllerConfigReaderWarning"));
			DefaultIconsFont(controllerConfigControlWarningHeaderChildrenResources, H2Size);
			TextFill(controllerConfigControlWarningHeaderChildrenResources, NColor.Red, true);
			// Plain labels two parent levels below a direct child of the warning get the semi-bold
			// normal-size font.
			var controllerConfigControlWarningHeaderChildrenText = 
				GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, CreateChildOfUserClassContext("ControllerConfigReaderWarning"));
			
			DefaultSemiBoldFont(controllerConfigControlWarningHeaderChildrenText, NormalFontSize);
			// The selector arguments are identical to the header-text rule just above, so every
			// label matched there also gets this gray text fill.
			var controllerConfigControlWarningBodyChildren =
				GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, CreateChildOfUserClassContext("ControllerConfigReaderWarning"));
			GrayTextFill(controllerConfigControlWarningBodyChildren);
		

			// 125 is used for both height and width, which makes the controller image a 125 by 125
			// square. The pair box holding it adds 5 between image and caption.
			double panelSize = 125.0;
			controllerConfigImageStyle.Set(NBoxElement.PreferredHeightProperty, panelSize);
			controllerConfigImageStyle.Set(NBoxElement.PreferredWidthProperty, panelSize);
			controllerImagePairStyle.Set(NPairBox.SpacingProperty, 5.0);
		}
		
		
		
		/// <summary>
		/// Styles the door configuration panels used by the controller wizard: single and merged
		/// panels, their white inner containers, option columns, door image tiles, and the review
		/// variants with their check-mark indicators.
		/// </summary>
		private void CreateDoorConfigControlStyles()
		{
			double panelHeight = 510.0;
			// mergedPanelWidth is twice panelWidth (2 × 596 = 1192), so a merged panel takes the
			// width of two single panels side by side.
			double panelWidth = 596.0;
			double mergedPanelWidth = 1192.0;
			
			var wizardMainContainer = CreateUserClassContext("ControllerWizardMainContainer");
			var controllerDoorConfigControlStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControl"));
			Margins(controllerDoorConfigControlStyle, new NMargins(15));
			Padding(controllerDoorConfigControlStyle, new NMargins(15));
			Background(controllerDoorConfigControlStyle, ThemeColors.LighterGrey);
			controllerDoorConfigControlStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			controllerDoorConfigControlStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			controllerDoorConfigControlStyle.Set(NStackPanel.VerticalSpacingProperty, 15.0);
			// Min and max width are both 596, so a single panel has a fixed width; the height has
			// only a 510 minimum and can grow with its content.
			controllerDoorConfigControlStyle.Set(NBoxElement.MinHeightProperty, panelHeight);
			controllerDoorConfigControlStyle.Set(NBoxElement.MinWidthProperty, panelWidth);
			controllerDoorConfigControlStyle.Set(NBoxElement.MaxWidthProperty, panelWidth);

			// For panels that also carry the NoBorder class, this clears the 15 margins and
			// padding set above. It is passed with the true flag so it outranks those values.
			var controllerDoorConfigControlStyleNoBorder = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControlNoBorder"));
			controllerDoorConfigControlStyleNoBorder.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
			controllerDoorConfigControlStyleNoBorder.Set(NBoxElement.MarginsProperty, NMargins.Zero, true);

			var controllerDoorConfigMergedControlStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigMergedControl"));
			// It overrides the fixed 596 width with a fixed 1192, again with the true flag, so the
			// merged panel does not stay limited to the single-panel maximum.
			controllerDoorConfigMergedControlStyle.Set(NBoxElement.MinWidthProperty, mergedPanelWidth, true);
			controllerDoorConfigMergedControlStyle.Set(NBoxElement.MaxWidthProperty, mergedPanelWidth, true);

			var controllerDoorMergedTitleStyle = GetRule(Controls.CH2Label.CH2LabelSchema, CreateUserClassContext("ControllerDoorConfigMergedTitle"));
			controllerDoorMergedTitleStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);

			var controllerDoorConfigControlInnerContainerStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControlInnerContainer"));
			Background(controllerDoorConfigControlInnerContainerStyle, NColor.White);
			// Two-value NMargins gives 30 on the left and right and 15 on the top and bottom,
			// inside the white background.
			Padding(controllerDoorConfigControlInnerContainerStyle, new NMargins(30.00, 15.00));
			controllerDoorConfigControlInnerContainerStyle.Set(NStackPanel.VerticalSpacingProperty, 15.0);
			controllerDoorConfigControlInnerContainerStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			controllerDoorConfigControlInnerContainerStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);


			// This matches only the first stack panel of an inner container that is itself
			// directly inside a merged control. The 115 horizontal gap separates the content of
			// the two halves of the merged panel.
			var controllerDoorConfigControlInnerContainerStyleFirstChild = GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerContainer"), CreateChildOfUserClassContext("ControllerDoorConfigMergedControl"));
			controllerDoorConfigControlInnerContainerStyleFirstChild.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			controllerDoorConfigControlInnerContainerStyleFirstChild.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			controllerDoorConfigControlInnerContainerStyleFirstChild.Set(NStackPanel.HorizontalSpacingProperty, 115.0);

			var controllerDoorConfigControlInnerDoorsStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControlInnerOptions"));
			controllerDoorConfigControlInnerDoorsStyle.Set(NStackPanel.VerticalSpacingProperty, 6.0);
			// The options column is limited to 240 wide. Text boxes inside it are pinned to
			// SystemXLargeSpacing (equal min and max) and aligned left, so they do not stretch to
			// the column width.
			controllerDoorConfigControlInnerDoorsStyle.Set(NBoxElement.MaxWidthProperty, 240.0);
			var controllerDoorConfigControlInnerDoorsItemStyle = GetRule(Controls.CTextBox.CTextBoxSchema, InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerOptions"));
			controllerDoorConfigControlInnerDoorsItemStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			controllerDoorConfigControlInnerDoorsItemStyle.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
			controllerDoorConfigControlInnerDoorsItemStyle.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);
			// Switch buttons directly inside the options column are aligned left, next to the text
			// boxes.
			var controllerDoorConfigControlInnerDoorsItemComboBoxStyle = GetRule(Controls.CSwitchButton.CSwitchButtonSchema, InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerOptions"));
			controllerDoorConfigControlInnerDoorsItemComboBoxStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);


			// Each combo box only gets a minimum width (182 for the controller subtype, 267 for
			// the reader type), so it can still grow for longer item text.
			var controllerDoorConfigControlInnerDoorsItemControllerSubTypeComboBoxStyle = GetRule(Controls.CComboBox.CComboBoxSchema, CreateUserClassContext("ControllerSubTypeConfigControl"));
			controllerDoorConfigControlInnerDoorsItemControllerSubTypeComboBoxStyle.Set(NBoxElement.MinWidthProperty, 182.00);

			var controllerDoorConfigControlInnerDoorsItemReaderTypeComboBoxStyle = GetRule(Controls.CComboBox.CComboBoxSchema, CreateUserClassContext("ControllerDoorConfigReaderType"));
			controllerDoorConfigControlInnerDoorsItemReaderTypeComboBoxStyle.Set(NBoxElement.MinWidthProperty, 267.00);
			
			var controllerDoorConfigControlInnerComboBoxContainerStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControlInnerDoors"));
			controllerDoorConfigControlInnerComboBoxContainerStyle.Set(NStackPanel.HorizontalSpacingProperty, 8.0);
			// The door tiles are aligned to the bottom of their row, 8 apart horizontally.
			controllerDoorConfigControlInnerComboBoxContainerStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);

			// Each door tile panel directly inside InnerDoors is fixed at 120 by 166, because min
			// and max are equal on both axes. Its image is centred by the next rule.
			var controllerDoorConfigControlInnerComboBoxItemStyle = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerDoors"));
			double comboBoxItemStyleHeight = 166.0;
			double comboBoxItemStyleWidth = 120.0;
			controllerDoorConfigControlInnerComboBoxItemStyle.Set(NBoxElement.MinHeightProperty, comboBoxItemStyleHeight);
			controllerDoorConfigControlInnerComboBoxItemStyle.Set(NBoxElement.MaxHeightProperty, comboBoxItemStyleHeight);
			controllerDoorConfigControlInnerComboBoxItemStyle.Set(NBoxElement.MinWidthProperty, comboBoxItemStyleWidth);
			controllerDoorConfigControlInnerComboBoxItemStyle.Set(NBoxElement.MaxWidthProperty, comboBoxItemStyleWidth);
			
			var controllerDoorConfigControlInnerComboBoxItemImageStyle = GetRule(NImageBoxBase.NImageBoxBaseSchema, InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerDoors"));
			controllerDoorConfigControlInnerComboBoxItemImageStyle.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			controllerDoorConfigControlInnerComboBoxItemImageStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			// The same InnerDoors stack gets these values only when its parent is a direct child
			// of ReviewControl. It is centred with the true flag so that it wins over the
			// bottom-aligned layout above.
			var controllerDoorConfigReviewControlItemStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigControlInnerDoors"), InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigReviewControl"));
			controllerDoorConfigReviewControlItemStyle.Set(NStackPanel.HorizontalSpacingProperty, 8.0);
			controllerDoorConfigReviewControlItemStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);

			// In review mode the tiles grow from 120×166 to 160×220. The rule below uses the true
			// flag so these sizes beat the normal tile sizes, which match the same tiles.
			double reviewControlItemStyleHeight = 220.0;
			double reviewControlItemStyleWidth = 160.0;
			var controllerDoorConfigReviewControlInnerComboBoxItemStyle = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerDoors"), InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigReviewControl"));
			controllerDoorConfigReviewControlInnerComboBoxItemStyle.Set(NBoxElement.MinHeightProperty, reviewControlItemStyleHeight, true);
			controllerDoorConfigReviewControlInnerComboBoxItemStyle.Set(NBoxElement.MaxHeightProperty, reviewControlItemStyleHeight, true);
			controllerDoorConfigReviewControlInnerComboBoxItemStyle.Set(NBoxElement.MinWidthProperty, reviewControlItemStyleWidth, true);
			controllerDoorConfigReviewControlInnerComboBoxItemStyle.Set(NBoxElement.MaxWidthProperty, reviewControlItemStyleWidth, true);

			// Centres the tile image again for the deeper review selector, so the review tiles
			// keep the same alignment as the normal ones.
			var controllerDoorConfigControlInnerComboBoxItemImageStyleReview = GetRule(NImageBoxBase.NImageBoxBaseSchema, InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerDoors"), InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigReviewControl"));
			controllerDoorConfigControlInnerComboBoxItemImageStyleReview.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			controllerDoorConfigControlInnerComboBoxItemImageStyleReview.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			// This matches the first stack panel of an inner container that sits inside a parent
			// with the MergedReviewControl class. It is set to fill the width so the merged review
			// content spans the 1192-wide panel.
			var controllerDoorConfigReviewMergedControlItemStyle = GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerContainer"), InParentContext, CreateUserClassContext("ControllerDoorConfigMergedReviewControl"));
			controllerDoorConfigReviewMergedControlItemStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit, true);
			
			// Two rules for review content inside inner containers. The first matches stack panels
			// one level deeper, the second matches direct children. Both give 4 spacing and force
			// centring with the true flag.
			var controllerDoorConfigReviewMergedControlItemStyleFirstChild = GetRule(NStackPanel.NStackPanelSchema, InParentContext, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerContainer"), CreateChildOfUserClassContext("ControllerDoorConfigReviewControl"));
			controllerDoorConfigReviewMergedControlItemStyleFirstChild.Set(NStackPanel.HorizontalSpacingProperty, 4.0);
			controllerDoorConfigReviewMergedControlItemStyleFirstChild.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
		
			var controllerDoorConfigReviewMergedControlItemStyleChildren = GetRule(NStackPanel.NStackPanelSchema, CreateChildOfUserClassContext("ControllerDoorConfigControlInnerContainer"), CreateChildOfUserClassContext("ControllerDoorConfigReviewControl"));
			controllerDoorConfigReviewMergedControlItemStyleChildren.Set(NStackPanel.HorizontalSpacingProperty, 4.0);
			controllerDoorConfigReviewMergedControlItemStyleChildren.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);

			var controllerDoorConfigReviewControlItemMarkStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"));
			controllerDoorConfigReviewControlItemMarkStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
			
			// Labels inside a property check control default to light grey. This is the state when
			// neither of the ActiveState rules below matches.
			var controllerDoorConfigReviewControlItemMarkValueNullStyle = GetRule(NLabel.NLabelSchema, CreateChildOfUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"));
			base.TextFill(controllerDoorConfigReviewControlItemMarkValueNullStyle, ThemeColors.LightGrey);

			// The first label is drawn in the icon font at size 13. When it is active it turns
			// DefaultGreen; when the last label is active it turns DarkestGrey instead. Both use
			// the true flag so they override the light grey default.
			var controllerDoorConfigReviewControlItemMarkValueFalseStyle = GetRule(NLabel.NLabelSchema, IsFirstChildState, CreateChildOfUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"));
			DefaultIconsFont(controllerDoorConfigReviewControlItemMarkValueFalseStyle, 13);
			
			var controllerDoorConfigReviewControlItemMarkValueTrueStyle = GetRule(NLabel.NLabelSchema, IsFirstChildState, CreateChildOfUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"), ActiveState);
			TextFill(controllerDoorConfigReviewControlItemMarkValueTrueStyle, ThemeColors.DefaultGreen, true);
			
			var controllerDoorConfigReviewControlItemMarkValueNoCheckStyle = GetRule(NLabel.NLabelSchema, IsLastChildState, CreateChildOfUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"), ActiveState);
			TextFill(controllerDoorConfigReviewControlItemMarkValueNoCheckStyle, ThemeColors.DarkestGrey, true);

			// Image boxes whose parent has the check-control class take SmallFontSize as their
			// preferred width, so the marks scale with the theme font.
			var controllerDoorConfigReviewControlItemMarkSize = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateUserClassContext("ControllerDoorConfigReviewPropertyCheckControl"));
			controllerDoorConfigReviewControlItemMarkSize.Set(NBoxElement.PreferredWidthProperty, SmallFontSize);
		}

		/// <summary>
		/// Styles the visitor-call settings form: sections 50 apart horizontally, each with a fixed
		/// width of 230, and fixed-width combo and numeric inputs.
		/// </summary>
		void CreateVisitorCallSettingsControlStyles()
		{
			var styleSettingsControlStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("VisitorCallSettingsControl"));
			styleSettingsControlStyle.Set(NStackPanel.HorizontalSpacingProperty, 50.0);

			var styleSettingsSectionStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("VisitorCallSettingsSection"));
			styleSettingsSectionStyle.Set(NBoxElement.MinWidthProperty, 230.0);
			styleSettingsSectionStyle.Set(NBoxElement.MaxWidthProperty, 230.0);
			// Vertical spacing reuses SmallFontSize, so the gaps between rows follow the theme's
			// font size.
			styleSettingsSectionStyle.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

			var styleSettingsSubSectionStyle = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("VisitorCallSettingsSubSection"));
			styleSettingsSubSectionStyle.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);
			// Only the left margin is 15, which indents a subsection under its parent section
			// without adding vertical space.
			styleSettingsSubSectionStyle.Set(NWidget.MarginsProperty, new NMargins(15, 0, 0, 0));

			var styleSettingsComboBoxStyle = GetRule(Controls.CComboBox.CComboBoxSchema, CreateUserClassContext("VisitorCallSettingsComboBox"));
			styleSettingsComboBoxStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			// Min and max width are both 100, which fixes combo boxes at 100 regardless of item
			// text, inside the 230-wide section.
			styleSettingsComboBoxStyle.Set(NBoxElement.MinWidthProperty, 100.0);
			styleSettingsComboBoxStyle.Set(NBoxElement.MaxWidthProperty, 100.0);

			var styleSettingsNumericUpDownStyle = GetRule(Controls.CNumericUpDown.CNumericUpDownSchema, CreateUserClassContext("VisitorCallSettingsNumericUpDown"));
			styleSettingsNumericUpDownStyle.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			styleSettingsNumericUpDownStyle.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
			styleSettingsNumericUpDownStyle.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);

			var styleSettingsPairBoxStyle = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("VisitorCallSettingsPairBox"));
			// The true flag makes the 5 spacing win over any other pair-box spacing rule that also
			// matches these pair boxes.
			styleSettingsPairBoxStyle.Set(NPairBox.SpacingProperty, 5.0, true);
		}
	}
}
