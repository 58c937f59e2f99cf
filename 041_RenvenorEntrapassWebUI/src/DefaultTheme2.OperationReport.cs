/*
 * Defines how the report screens look, as theming rules in a partial theme class built on the
 * Windows 8 theme. One virtual method does all the work. It creates theming contexts from
 * user-class names, gets a rule for each widget schema within a context, and sets layout, size,
 * border, fill and font values on that rule. The user-class strings are the only link between
 * these styles and the widgets that use them, so a renamed string silently stops the styling.
 * Widths such as 389, 1270, 980 and 365 recur across rules so that cards, headers and content
 * panels line up.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI {

  public partial class DefaultTheme2 : NWindows8Theme {
    /// <summary>
    /// Being virtual, a derived theme can override it to replace or extend the report styling. Most
    /// blocks follow the same three steps: create a context for a class name, get the rule for one
    /// schema in that context, then set values on it. Contexts are local variables, so a context
    /// must be created in this method before any rule that uses it.
    /// </summary>
    protected virtual void CreateOperationReportTheme() {

      // Uses the descendant form of the context, unlike most blocks below. The rule therefore
      // targets stack panels nested inside a ReportLoaderContainer widget. The same context is
      // reused further down for the 120 by 120 image boxes.
      NThemingContext reportLoaderContainerStackPanel = CreateDescendantOfUserClassContext("ReportLoaderContainer");
      // Centering on both axes keeps the loader content in the middle of whatever space its parent
      // gives it.
      NThemeRule reportLoaderContainer = GetRule(NStackPanel.NStackPanelSchema, reportLoaderContainerStackPanel);
      reportLoaderContainer.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      reportLoaderContainer.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      // NormalFontSize is a font-size value used here as a spacing value, so the gap between
      // stacked loader items follows that theme setting.
      reportLoaderContainer.Set(NStackPanel.VerticalSpacingProperty, NormalFontSize);


      //Report Button container styles
      NThemingContext reportButtonContentStackPanel = CreateUserClassContext("ReportButtonContentStackPanel");

      // Each report card is a stack panel fixed at 389 wide and at least 321 tall, with a one-unit
      // light grey border.
      NThemeRule reportButtonRule = GetRule(NStackPanel.NStackPanelSchema, reportButtonContentStackPanel);
      // Setting the minimum and the maximum to the same value pins the width, so cards in the wrap
      // panel below stay a uniform size whatever their content.
      reportButtonRule.Set(NBoxElement.MinWidthProperty, 389.0);
      reportButtonRule.Set(NBoxElement.MaxWidthProperty, 389.0);
      reportButtonRule.Set(NBoxElement.MinHeightProperty, 321.0);
      reportButtonRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LightGrey));
      reportButtonRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

      // Hover rule for the same card context. It repeats the size values of the normal rule and
      // changes only the border color, to DefaultBlue. Keep the sizes in step with the normal
      // rule; if they differ, a card will change size when the mouse passes over it.
      NThemeRule selectReportButtonMouseOverRule = GetRule(NStackPanel.NStackPanelSchema, IsMouseOverState, reportButtonContentStackPanel);
      selectReportButtonMouseOverRule.Set(NBoxElement.MinWidthProperty, 389.0);
      selectReportButtonMouseOverRule.Set(NBoxElement.MaxWidthProperty, 389.0);
      selectReportButtonMouseOverRule.Set(NBoxElement.MinHeightProperty, 321.0);
      selectReportButtonMouseOverRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.DefaultBlue));
      selectReportButtonMouseOverRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

      //Report Button image and image box style
      NThemingContext reportButtonImageStackPanel = CreateUserClassContext("ReportButtonImageStackPanel");
      // The image area at the top of each card. A minimum width of 388 sits just inside the
      // 389-wide card, and Fit placement stretches the panel across the card.
      NThemeRule reportButtonImageStackPanelRule = GetRule(NStackPanel.NStackPanelSchema, reportButtonImageStackPanel);
      reportButtonImageStackPanelRule.Set(NBoxElement.MinWidthProperty, 388.0);
      reportButtonImageStackPanelRule.Set(NBoxElement.MinHeightProperty, 212.0);
      reportButtonImageStackPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
      reportButtonImageStackPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);


      // Image box used on the standard report cards. The fixed height of 212 matches the minimum
      // height of the image panel above.
      NThemingContext reportButtonImageDimensions = CreateUserClassContext("ReportButtonImageDimensions");

      NThemeRule reportButtonImageDimensionsRule = GetRule(NImageBox.NImageBoxSchema, reportButtonImageDimensions);
      reportButtonImageDimensionsRule.Set(NBoxElement.MinHeightProperty, 212.0);
      reportButtonImageDimensionsRule.Set(NBoxElement.MaxHeightProperty, 212.0);
      reportButtonImageDimensionsRule.Set(NBoxElement.MinWidthProperty, 220.0);
      reportButtonImageDimensionsRule.Set(NBoxElement.MaxWidthProperty, 220.0);
      reportButtonImageDimensionsRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      reportButtonImageDimensionsRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      reportButtonImageDimensionsRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
      // With four values, NMargins is left, top, right, bottom. This gives medium spacing above
      // the image, large spacing below it, and no padding at the sides.
      reportButtonImageDimensionsRule.Set(NBoxElement.PaddingProperty, new NMargins(0.0, SystemMediumSpacing, 0.0, SystemLargeSpacing));


      // A variant of the image box used for the quick report card. It differs from the standard
      // one only in width, 242 instead of 220. Any other change to one variant probably belongs in
      // both.
      NThemingContext reportButtonImageDimensionsQuickReport = CreateUserClassContext("ReportButtonImageDimensionsQuickReport");

      NThemeRule reportButtonImageDimensionsQuickReportRule = GetRule(NImageBox.NImageBoxSchema, reportButtonImageDimensionsQuickReport);
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.MinHeightProperty, 212.0);
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.MaxHeightProperty, 212.0);
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.MinWidthProperty, 242.0);
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.MaxWidthProperty, 242.0);
      reportButtonImageDimensionsQuickReportRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      reportButtonImageDimensionsQuickReportRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
      reportButtonImageDimensionsQuickReportRule.Set(NBoxElement.PaddingProperty, new NMargins(0.0, SystemMediumSpacing, 0.0, SystemLargeSpacing));

      //Select report page theme
      NThemingContext SelectReportPageStackPanel = CreateUserClassContext("SelectReportPageContent");

      // Cards are laid out in a wrap flow panel, so they flow into rows and wrap to new rows as
      // the available width changes.
      NThemeRule SelectReportPageContent = GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, SelectReportPageStackPanel);
      // With two values, NMargins is horizontal then vertical. Large spacing pads all four sides
      // and also separates the cards on both axes.
      SelectReportPageContent.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SystemLargeSpacing));
      SelectReportPageContent.Set(NWrapFlowPanel.VerticalSpacingProperty, SystemLargeSpacing);
      SelectReportPageContent.Set(NWrapFlowPanel.HorizontalSpacingProperty, SystemLargeSpacing);
      SelectReportPageContent.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      // Top placement keeps the rows of cards at the top of the page when there are too few to
      // fill the height.
      SelectReportPageContent.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Top);

      // Image boxes inside the report loader container are pinned to exactly 120 by 120, because
      // the minimum and maximum are equal on both axes.
      NThemeRule reportButtonImageRule = GetRule(NImageBox.NImageBoxSchema, reportLoaderContainerStackPanel);
      reportButtonImageRule.Set(NBoxElement.MinWidthProperty, 120.0);
      reportButtonImageRule.Set(NBoxElement.MinHeightProperty, 120.0);
      reportButtonImageRule.Set(NBoxElement.MaxWidthProperty, 120.0);
      reportButtonImageRule.Set(NBoxElement.MaxHeightProperty, 120.0);

      NThemingContext checkboxContainerContext = CreateUserClassContext("CheckboxContainer");

      // Card Holder Report card type selector selector
      NThemingContext reportCardTypeSelectorContext = CreateUserClassContext("CardHolderReportTypeSelectorContainer");
      // The card-type selector bar is a white, centered stack panel. Its minimum width of 1270
      // matches the fixed-width report content and filter header rules, so these panels line up.
      NThemeRule reportCardTypeSelectorContainerRule = GetRule(NStackPanel.NStackPanelSchema, reportCardTypeSelectorContext);
      reportCardTypeSelectorContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
      reportCardTypeSelectorContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      reportCardTypeSelectorContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      reportCardTypeSelectorContainerRule.Set(NStackPanel.HorizontalSpacingProperty, 15.0);
      reportCardTypeSelectorContainerRule.Set(NBoxElement.MinWidthProperty, 1270.0);
      // Margins and Padding are helper methods of this theme. Here the bar gets large horizontal
      // and 15-unit vertical margins, plus 15 units of padding on every side.
      Margins(reportCardTypeSelectorContainerRule, new NMargins(SystemLargeSpacing, 15));
      Padding(reportCardTypeSelectorContainerRule, new NMargins(15));

      //Customize filter header content
      NThemingContext customizeFilterHeaderContent = CreateUserClassContext("CardHolderReportCustomizeFilters");
      // The filter header is held at exactly 1270 wide, the same width as the other report-wide
      // containers.
      NThemeRule customizeFilterHeaderRule = GetRule(NStackPanel.NStackPanelSchema, customizeFilterHeaderContent);
      customizeFilterHeaderRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
      customizeFilterHeaderRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      customizeFilterHeaderRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      customizeFilterHeaderRule.Set(NBoxElement.MaxWidthProperty, 1270.0);
      customizeFilterHeaderRule.Set(NBoxElement.MinWidthProperty, 1270.0);

      //Customize filter button and section button container
      NThemingContext customizeFilterButtonAndSectionButtonsContainer = CreateUserClassContext("CardHolderReportCustomizeContainer");
      // Only a top padding of 15 is set (left, top, right, bottom order). Children are separated
      // by large vertical spacing.
      NThemeRule customizeFilterButtonAndSectionButtonsContainerRule = GetRule(NStackPanel.NStackPanelSchema, customizeFilterButtonAndSectionButtonsContainer);
      customizeFilterButtonAndSectionButtonsContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
      customizeFilterButtonAndSectionButtonsContainerRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 15, 0, 0));
      customizeFilterButtonAndSectionButtonsContainerRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);


      //Access level container
      NThemingContext accessLevelContainer = CreateUserClassContext("DoorAccessLevelSiteContentWidth");

      // Caps the access level container at 980, the same limit used by the expandable report
      // sections and the collapsible content below.
      NThemeRule accessLevelContainerRule = GetRule(NStackPanel.NStackPanelSchema, accessLevelContainer);
      accessLevelContainerRule.Set(NBoxElement.MaxWidthProperty, 980.0);

      //Components for report type container
      NThemingContext componentsForReportTypeContainer = CreateUserClassContext("ComponentsForReportType");
      // Children of this panel are centered and spaced 15 apart horizontally.
      NThemeRule componentsForReportTypeContainerRule = GetRule(NStackPanel.NStackPanelSchema, componentsForReportTypeContainer);
      componentsForReportTypeContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      componentsForReportTypeContainerRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
      componentsForReportTypeContainerRule.Set(NStackPanel.HorizontalSpacingProperty, 15.0);
      //Secondary header font
      NThemingContext secondaryHeaderFont = CreateUserClassContext("ItalicFontContainerCH5");
      // This label rule is keyed on the card-type selector context created above, not on the
      // context created on the previous line. Its styling therefore applies to labels matched
      // within CardHolderReportTypeSelectorContainer.
      NThemeRule secondary_Header_fontRule = GetRule(NLabel.NLabelSchema, reportCardTypeSelectorContext);
      // Applies the semi-bold font at H4Size in italic through the theme's helper method.
      DefaultSemiBoldFont(secondary_Header_fontRule, H4Size, ENFontStyle.Italic, false);

      //StackPanelContainters
      NThemingContext blackBackgroundContainer = CreateUserClassContext("StackPanelBackgroundColorWhite");
      // Sets a white background fill.
      NThemeRule blackBackgroundRule = GetRule(NStackPanel.NStackPanelSchema, blackBackgroundContainer);
      blackBackgroundRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.White));

      NThemingContext backgroundLightestGreyContainer = CreateUserClassContext("StackPanelBackgroundColorLightestGrey");
      NThemeRule backgroundLightestGreyRule = GetRule(NStackPanel.NStackPanelSchema, backgroundLightestGreyContainer);
      backgroundLightestGreyRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

      NThemingContext marginMediumcContainer = CreateUserClassContext("StackPanelMarginsMedium");
      NThemeRule containerWithMarginMediumRule = GetRule(NStackPanel.NStackPanelSchema, marginMediumcContainer);
      containerWithMarginMediumRule.Set(NWidget.MarginsProperty, new NMargins(15));

      NThemingContext reportCardTypeHeaderMarginContainer = CreateUserClassContext("ReportCardTypeHeaderMargin");
      NThemeRule reportCardTypeHeaderMarginContainerStackPanel = GetRule(NStackPanel.NStackPanelSchema, reportCardTypeHeaderMarginContainer);
      // With four values this is left 0, and 15 on the top, right and bottom.
      reportCardTypeHeaderMarginContainerStackPanel.Set(NWidget.MarginsProperty, new NMargins(0, 15, 15, 15));

      NThemingContext topBottomMarginMediumcContainer = CreateUserClassContext("StackPanelTopBottomMarginsMedium");
      NThemeRule topBottomMagrinsMediumRule = GetRule(NStackPanel.NStackPanelSchema, topBottomMarginMediumcContainer);
      // The two-value form with 0 horizontal and 15 vertical sets only the top and bottom margins.
      topBottomMagrinsMediumRule.Set(NWidget.MarginsProperty, new NMargins(0, 15));

      NThemingContext marginsSmallRightcContainer = CreateUserClassContext("StackPanelMagrinsSmallRight");
      NThemeRule setRightMarginForSmallRoundButtonRule = GetRule(NStackPanel.NStackPanelSchema, marginsSmallRightcContainer);
      // In left, top, right, bottom order, only the bottom side receives SmallFontSize; the other
      // three sides are zero.
      setRightMarginForSmallRoundButtonRule.Set(NWidget.MarginsProperty, new NMargins(0, 0.0, 0.0, SmallFontSize));

      NThemingContext checkBoxMarginsLargeLeftcContainer = CreateUserClassContext("CheckBoxMagrinsLargeLeft");
      NThemeRule checkBoxMarginsLargeLeftRule = GetRule(NCheckBox.NCheckBoxSchema, checkBoxMarginsLargeLeftcContainer);
      // Only the left side receives large spacing, which indents the checkbox from its neighbor.
      checkBoxMarginsLargeLeftRule.Set(NWidget.MarginsProperty, new NMargins(SystemLargeSpacing, 0, 0, 0));

      NThemingContext paddingLargeContainer = CreateUserClassContext("StackPanelPaddingLarge");
      NThemeRule paddingViewLarge = GetRule(NStackPanel.NStackPanelSchema, paddingLargeContainer);
      paddingViewLarge.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing));

      NThemingContext verticalSpacingLarge = CreateUserClassContext("VerticalSpacingLarge");
      NThemeRule verticalSpacingViewLarge = GetRule(NStackPanel.NStackPanelSchema, verticalSpacingLarge);
      verticalSpacingViewLarge.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);

      NThemingContext verticalSpacingSmall = CreateUserClassContext("VerticalSpacingSmall");
      NThemeRule verticalSpacingViewSmall = GetRule(NStackPanel.NStackPanelSchema, verticalSpacingSmall);
      // SmallFontSize is reused as the spacing value between stacked children.
      verticalSpacingViewSmall.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

      NThemingContext verticalSpacingSmaller = CreateUserClassContext("VerticalSpacingSmaller");
      NThemeRule verticalSpacingViewSmaller = GetRule(NStackPanel.NStackPanelSchema, verticalSpacingSmaller);
      // The smallest of the three vertical spacing classes, at 5 units, below SmallFontSize and
      // SystemLargeSpacing.
      verticalSpacingViewSmaller.Set(NStackPanel.VerticalSpacingProperty, 5.0);

      NThemingContext StackPanelMediumMarginsAndLargeHorizontalSpacing = CreateUserClassContext("StackPanelMediumMarginsAndLargeHorizontalSpacing");

      NThemeRule StackPanelMediumMarginsAndLargeHorizontalSpacingRule = GetRule(NStackPanel.NStackPanelSchema, StackPanelMediumMarginsAndLargeHorizontalSpacing);
      // Medium margins of 15 on all sides, with large spacing between children on both axes. It
      // merges what would otherwise take several of the single-purpose classes above.
      StackPanelMediumMarginsAndLargeHorizontalSpacingRule.Set(NWidget.MarginsProperty, new NMargins(15));
      StackPanelMediumMarginsAndLargeHorizontalSpacingRule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
      StackPanelMediumMarginsAndLargeHorizontalSpacingRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);

      // Fixed container width
      NThemingContext fixedWidthContainer = CreateUserClassContext("StackPanelFixedWidthForReportsContent");
      // Pins report content to exactly 1270, the shared width of the selector bar and the filter
      // header.
      NThemeRule widthForReportsContainer = GetRule(NStackPanel.NStackPanelSchema, fixedWidthContainer);
      widthForReportsContainer.Set(NBoxElement.MinWidthProperty, 1270.0);
      widthForReportsContainer.Set(NBoxElement.MaxWidthProperty, 1270.0);

      // LabelWidthForExpandCollapseControl
      NThemingContext labelWidthForExpandCollapseControlContainer = CreateUserClassContext("LabelWidthForExpandCollapseControl");
      NThemeRule labelWidthForExpandCollapseControlRule = GetRule(NLabel.NLabelSchema, labelWidthForExpandCollapseControlContainer);
      // The label is pinned to SystemXLargeSpacing by equal minimum and maximum widths, so the
      // expand/collapse label keeps the same width whatever its text.
      labelWidthForExpandCollapseControlRule.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing, true);
      labelWidthForExpandCollapseControlRule.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing, true);

      // LabelMagrinsMedium
      NThemingContext labelMagrinsMediumContainer = CreateUserClassContext("LabelMarginsMedium");
      NThemeRule labelMagrinsMediumRule = GetRule(NLabel.NLabelSchema, labelMagrinsMediumContainer);
      labelMagrinsMediumRule.Set(NLabel.MarginsProperty, new NMargins(15));

      // LabelReportButton
      NThemingContext labelReportButtonContainer = CreateUserClassContext("ReportButtonLabel");
      NThemeRule labelReportButtonRule = GetRule(NLabel.NLabelSchema, labelReportButtonContainer);
      // Margins of 13 above and below only (left, top, right, bottom order), and the label is
      // centered within the report card.
      labelReportButtonRule.Set(NLabel.MarginsProperty, new NMargins(0, 13, 0, 13));
      labelReportButtonRule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

      // StackPanelMarginsAndPaddingForExpandCollapse
      NThemingContext stackPanelMarginsAndPaddingForExpandCollapseContainer = CreateUserClassContext("StackPanelMarginsAndPaddingForExpandCollapse");
      NThemeRule stackPanelMarginsAndPaddingForExpandCollapseRule = GetRule(NStackPanel.NStackPanelSchema, stackPanelMarginsAndPaddingForExpandCollapseContainer);
      // Margins and padding both use large horizontal and 5-unit vertical values. The width is
      // capped at 980 and the panel is left-aligned, unlike the centered containers above.
      stackPanelMarginsAndPaddingForExpandCollapseRule.Set(NWidget.MarginsProperty, new NMargins(SystemLargeSpacing, 5));
      stackPanelMarginsAndPaddingForExpandCollapseRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, 5));
      stackPanelMarginsAndPaddingForExpandCollapseRule.Set(NBoxElement.MaxWidthProperty, 980.0);
      stackPanelMarginsAndPaddingForExpandCollapseRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

      //ReportCollapsableContent contaner
      NThemingContext reportCollapsableContainer = CreateUserClassContext("ReportCollapsableContentMaxWidth");
      NThemeRule reportCollapsableContainerStickPanel = GetRule(NStackPanel.NStackPanelSchema, reportCollapsableContainer);
      // Both the preferred and the maximum width are 980, so the collapsible content asks for 980
      // and never grows beyond it.
      reportCollapsableContainerStickPanel.Set(NBoxElement.PreferredWidthProperty, 980.0, true);
      reportCollapsableContainerStickPanel.Set(NBoxElement.MaxWidthProperty, 980.0, true);

      //ReportCollapsableContent Title
      NThemingContext reportCollapsableContainerTitle = CreateUserClassContext("ReportCollapsableContentTitleMargins");
      NThemeRule reportCollapsableContainerTitleRule = GetRule(NLabel.NLabelSchema, reportCollapsableContainerTitle);
      // Padding only on the right side (third value), which separates the title text from whatever
      // follows it on the right.
      reportCollapsableContainerTitleRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, SmallFontSize, 0), true);

      // ComboBoxWidth
      NThemingContext ComboBoxWidthContainer = CreateUserClassContext("ComboBoxWidth");
      NThemeRule ComboBoxWidthRule = GetRule(NComboBox.NComboBoxSchema, ComboBoxWidthContainer);
      // Only a minimum width is set, so these combo boxes can still grow beyond 180.
      ComboBoxWidthRule.Set(NBoxElement.MinWidthProperty, 180.0);

      // ComboBoxWidthStandard
      NThemingContext ComboBoxWidthStandardContainer = CreateUserClassContext("ComboBoxWidthStandard");
      NThemeRule ComboBoxWidthStandardRule = GetRule(NComboBox.NComboBoxSchema, ComboBoxWidthStandardContainer);
      // Combo boxes and text boxes below share the fixed width of 365, so form fields line up in a
      // column.
      ComboBoxWidthStandardRule.Set(NBoxElement.MinWidthProperty, 365.0);
      ComboBoxWidthStandardRule.Set(NBoxElement.MaxWidthProperty, 365.0);

      // TextBoxWidthStandard
      NThemingContext TextBoxWidthStandardContainer = CreateUserClassContext("TextBoxWidthStandard");
      NThemeRule TextBoxWidthStandardRule = GetRule(NTextBox.NTextBoxSchema, TextBoxWidthStandardContainer);
      TextBoxWidthStandardRule.Set(NBoxElement.MinWidthProperty, 365.0);
      TextBoxWidthStandardRule.Set(NBoxElement.MaxWidthProperty, 365.0);

      //ExpandCollapseReport
      NThemingContext ExpandCollapseReportContainer = CreateUserClassContext("ExpandCollapseReport");
      NThemeRule ExpandCollapseReportRule = GetRule(NExpandableSectionHeader.NExpandableSectionHeaderSchema, ExpandCollapseReportContainer);
      // Spacing between the header's symbol and its content is set to 4 units, and the header gets
      // the light grey background used by the other report containers.
      ExpandCollapseReportRule.Set(NSymbolButton.SpacingProperty, 4.0);
      ExpandCollapseReportRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));

      //SelectorButtonWidth
      NThemingContext SelectorButtonWidthContainer = CreateUserClassContext("SelectorButtonWidth");
      // CSectionButton comes from this application's controls namespace. Equal minimum and maximum
      // widths fix each selector button at 210.
      NThemeRule SelectorButtonWidthRule = GetRule(CSectionButton.CSectionButtonSchema, SelectorButtonWidthContainer);
      SelectorButtonWidthRule.Set(NBoxElement.MinWidthProperty, 210.0);
      SelectorButtonWidthRule.Set(NBoxElement.MaxWidthProperty, 210.0);

      // Ch5LabelGreyText
      NThemingContext ch5LabelGreyTextContainer = CreateUserClassContext("Ch5LabelGreyText");
      NThemeRule ch5LabelGreyTextRule = GetRule(CH5Label.CH5LabelSchema, ch5LabelGreyTextContainer);
      // CH5Label text is drawn in grey, centered, and padded 5 units on each side.
      ch5LabelGreyTextRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
      ch5LabelGreyTextRule.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
      ch5LabelGreyTextRule.Set(NLabel.PaddingProperty, new NMargins(5, 0));

      // Report Card Type Scroll Content
      NThemingContext reportCardTypeScrollContentsContext = CreateUserClassContext("ReportCardTypeScrollContent");
      NThemeRule reportCardTypeScrollContentsRule = GetRule(NScrollContent.NScrollContentSchema, reportCardTypeScrollContentsContext);
      // The scroll area is capped at 370 in height, so longer card-type lists scroll instead of
      // stretching the page.
      reportCardTypeScrollContentsRule.Set(NScrollContent.MaxHeightProperty, 370.0);
      // The window background fill and the child stack panel fill below use the same RGB value, so
      // the scroll area and its content show as one color.
      reportCardTypeScrollContentsRule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));
      reportCardTypeScrollContentsRule.Set(NBoxElement.BorderProperty, new NBorder());

      // The child form of the context targets stack panels placed directly in the
      // ReportCardTypeScrollContent widget, unlike the user-class form used for the scroll content
      // itself.
      NThemingContext reportCardTypeScrollContentRelatedContentsContext = CreateChildOfUserClassContext("ReportCardTypeScrollContent");
      NThemeRule reportCardTypeScrollContentRelatedContentsRule = GetRule(NStackPanel.NStackPanelSchema, reportCardTypeScrollContentRelatedContentsContext);
      reportCardTypeScrollContentRelatedContentsRule.Set(NStackPanel.VerticalSpacingProperty, 15.0);
      reportCardTypeScrollContentRelatedContentsRule.Set(NStackPanel.PaddingProperty, new NMargins(15));
      reportCardTypeScrollContentRelatedContentsRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));
      
      // The checkbox rule is built from two contexts: a stack panel child context and a child of
      // ReportCardTypeScrollContent. Together they target checkboxes in the stack panels of the
      // scroll area.
      NThemeRule reportCardTypeToggleButtonContext = GetRule(NCheckBox.NCheckBoxSchema, base.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), CreateChildOfUserClassContext("ReportCardTypeScrollContent"));
      // The symbol spacing is set through the NSymbolToggleButton property key, giving 5 units
      // between the check symbol and its content.
      reportCardTypeToggleButtonContext.Set(NSymbolToggleButton.SpacingProperty, 5.0);
    }


  }
}
