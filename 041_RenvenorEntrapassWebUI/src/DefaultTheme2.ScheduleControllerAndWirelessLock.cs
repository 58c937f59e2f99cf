/*
 * Builds Nevron NOV theme rules for the configuration schedule screens and the controller screens,
 * ending with the wireless lock list. Each block follows the same steps: make a theming context
 * from a user class name, ask GetRule for the rule that matches a widget schema in that context,
 * then set layout, size, color or font properties on that rule. Widgets receive these values by
 * carrying the matching user class name, so the strings here must stay in step with the names
 * given to the widgets. Setting the Min and Max of a dimension to the same value pins that
 * dimension to a fixed size.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        // Configuration
        protected virtual void CreateConfigurationScheduleTheme()
        {
            // Placeholder labels
            {
                // bold font
                NThemingContext placeholderLabelBoldItalicFontDescendantContext = CreateUserClassContext("ConfigurationSchedulePlaceholderBoldItalicFont");

                // The rule is scoped to labels in this user class context, and DefaultBoldFont
                // adds the italic style to a bold H1-sized font, so the text is bold and italic
                // together.
                NThemeRule labelRule = GetRule(NLabel.NLabelSchema, placeholderLabelBoldItalicFontDescendantContext);
                DefaultBoldFont(labelRule, H1Size, ENFontStyle.Italic);

                // italic font
                NThemingContext placeholderLabelItalicFontDescendantContext = CreateUserClassContext("ConfigurationSchedulePlaceholderItalicFont");

                NThemeRule italicLabelRule = GetRule(NLabel.NLabelSchema, placeholderLabelItalicFontDescendantContext);
                // Uses the same H1 size and italic style as the rule above but goes through
                // DefaultFont, so the two placeholder classes differ only in weight.
                DefaultFont(italicLabelRule, H1Size, ENFontStyle.Italic);
            }

            // Main content
            {
                // Edit - main
                {
                    // Dock panel for the edit screen body: padding is built from
                    // SystemLargeSpacing and 15, docked children are 15 apart vertically, and the
                    // panel sits at the left of its parent.
                    NThemingContext mainContentDescendantContext = CreateUserClassContext("ConfigurationScheduleEditMainContent");

                    NThemeRule mainContentRule = GetRule(NDockPanel.NDockPanelSchema, mainContentDescendantContext);
                    mainContentRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, 15));
                    mainContentRule.Set(NLayoutPanel<NDockLayout, NWidget>.VerticalSpacingProperty, 15d);
                    mainContentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

                    // CH1Label children of the edit content class get 15 of padding on two sides
                    // and zero on the other two, which offsets headings inside the padded dock
                    // panel.
                    NThemeRule labelRule = GetRule(CH1Label.CH1LabelSchema, CreateChildOfUserClassContext("ConfigurationScheduleEditMainContent"));
                    labelRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 0, 15));
                }

                // Edit - Header
                {
                    // The header stack sits at the right edge of its parent with 15 between items.
                    // Its margins use SmallFontSize as a length, so changing that font size also
                    // moves the header.
                    NThemingContext contentHeaderContext = CreateUserClassContext("ConfigurationScheduleEditHeaderContent");

                    NThemeRule mainContentRule = GetRule(NStackPanel.NStackPanelSchema, contentHeaderContext);
                    mainContentRule.Set(NWidget.MarginsProperty, new NMargins(25, SmallFontSize));
                    mainContentRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 15d);
                    mainContentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
                }

                // Edit - Components
                {
                    // Gives stacks with this class 15 of horizontal spacing between their items.
                    NThemingContext contentHeaderContext = CreateUserClassContext("ConfigurationScheduleEditComponentsHorizontalSpacing");

                    NThemeRule mainContentRule = GetRule(NStackPanel.NStackPanelSchema, contentHeaderContext);
                    mainContentRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 15d);
                }

                // Stacks with this class are pushed to the left. The door view button rule further
                // down builds a child context from this same class name.
                NThemingContext placementLeftContext = CreateUserClassContext("ConfigurationScheduleEditComponentsHorizontalPlacementLeft");

                NThemeRule placementLeftRule = GetRule(NStackPanel.NStackPanelSchema, placementLeftContext);
                placementLeftRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

                // Main
                {
                    // The main schedule stack places its panels side by side with
                    // SystemLargeSpacing between them, and Fit vertical placement stretches it to
                    // the height it is given.
                    NThemingContext mainContentDescendantContext = CreateUserClassContext("ConfigurationScheduleMainContent");

                    NThemeRule mainContentRule = GetRule(NStackPanel.NStackPanelSchema, mainContentDescendantContext);
                    mainContentRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SystemLargeSpacing);
                    mainContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
                }

                // Left
                {
                    // Left column: items 15 apart, fills the available height, LightestGrey
                    // background, and MinWidth and MaxWidth both 205, so the column is exactly 205
                    // wide whatever its content.
                    NThemingContext leftContentContext = CreateUserClassContext("ConfigurationScheduleMainLeftContent");

                    NThemeRule leftContentRule = GetRule(NStackPanel.NStackPanelSchema, leftContentContext);
                    leftContentRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);
                    leftContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit, true);
                    leftContentRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
                    leftContentRule.Set(NBoxElement.MinWidthProperty, 205d);
                    leftContentRule.Set(NBoxElement.MaxWidthProperty, 205d);

                    // Left panel
                    NThemeRule leftContentPanelRule = GetRule(NScrollContentBase.NScrollContentBaseSchema, InParentContext, InParentContext, leftContentContext);
                    // The rule above targets scroll content reached through two InParentContext
                    // steps from the left column. Clearing its border and making its window
                    // background transparent lets the column's LightestGrey fill show through,
                    // with no frame of its own.
                    leftContentPanelRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
                    leftContentPanelRule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.Transparent));
                }

                // Components
                {
                    // Although the class name says padding, this sets the stack's outer margins,
                    // built from 15 and 0.
                    NThemingContext defaultPaddingsContext = CreateUserClassContext("ConfigurationScheduleMainComponentsPadding15_0");

                    NThemeRule componentsRule = GetRule(NStackPanel.NStackPanelSchema, defaultPaddingsContext);
                    componentsRule.Set(NWidget.MarginsProperty, new NMargins(15, 0));
                }

                {
                    // Stacks with this class space their children 15 apart vertically, and their
                    // CH1Label children get the same two-sided 15 padding used for the edit screen
                    // headings.
                    NThemingContext defaultSpacingsContext = CreateUserClassContext("ConfigurationScheduleMainComponentsVerticalSpacing15_0");

                    NThemeRule componentsRule = GetRule(NStackPanel.NStackPanelSchema, defaultSpacingsContext);
                    componentsRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);

                    NThemeRule yearDayLabelsRule = GetRule(CH1Label.CH1LabelSchema, CreateChildOfUserClassContext("ConfigurationScheduleMainComponentsVerticalSpacing15_0"));
                    yearDayLabelsRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 0, 15));
                }

                {
                    // A tighter variant in which the vertical spacing comes from SmallFontSize
                    // instead of a fixed 15.
                    NThemingContext defaultSpacingsContext = CreateUserClassContext("ConfigurationScheduleMainComponentsVerticalSpacing10");

                    NThemeRule componentsRule = GetRule(NStackPanel.NStackPanelSchema, defaultSpacingsContext);
                    componentsRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, SmallFontSize);
                }

                // Right
                {
                    // Right panel dock: padding from 25 and SmallFontSize, and Fit vertical
                    // placement so it fills the height it is given next to the left column.
                    NThemingContext rightContentContext = CreateUserClassContext("ConfigurationScheduleMainRightContent");

                    NThemeRule rightContentRule = GetRule(NDockPanel.NDockPanelSchema, rightContentContext);
                    rightContentRule.Set(NBoxElement.PaddingProperty, new NMargins(25, SmallFontSize));
                    rightContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
                }

                // Right stack
                {
                    // Stack inside the right panel, with 6 of horizontal spacing (tighter than the
                    // 15 used elsewhere) and padding from SystemLargeSpacing and SmallFontSize.
                    NThemingContext contentHeaderContext = CreateUserClassContext("ConfigurationScheduleMainRightContentStack");

                    NThemeRule mainContentRule = GetRule(NStackPanel.NStackPanelSchema, contentHeaderContext);
                    mainContentRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SmallFontSize));
                    mainContentRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 6d);
                    mainContentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
                }

                {
                    // Only a LighterGrey background is set for this class. Placement and spacing
                    // come from any other classes or rules that match the same stack.
                    NThemingContext componentsDescendantContext = CreateUserClassContext("ConfigurationScheduleMainComponentsVerticalPlacementFitAndBackgroundGrey");

                    NThemeRule componentsRule = GetRule(NStackPanel.NStackPanelSchema, componentsDescendantContext);
                    componentsRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));
                }

                // Door - View 
                {
                    // Door view content: margins from 25 and SmallFontSize, with SmallFontSize
                    // also used as the vertical gap between items.
                    NThemingContext ContentContext = CreateUserClassContext("ConfigurationScheduleDoorViewContent");

                    NThemeRule contentRule = GetRule(NStackPanel.NStackPanelSchema, ContentContext);
                    contentRule.Set(NWidget.MarginsProperty, new NMargins(25, SmallFontSize));
                    contentRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, SmallFontSize);
                }

                {
                    // Button row aligned to the right, with SmallFontSize between buttons.
                    NThemingContext buttonContext = CreateUserClassContext("ConfigurationScheduleDoorViewButtonContent");

                    NThemeRule buttonStackRule = GetRule(NStackPanel.NStackPanelSchema, buttonContext);
                    buttonStackRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SmallFontSize);
                    buttonStackRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);

                    // Combines IsLastChildState with the child context of the left-placed class,
                    // so only the last CFSButton in such a stack is placed right. With three
                    // buttons, the first two stay on the stack's left and the third moves to the
                    // right edge.
                    NThemeRule buttonRule = GetRule(CFSButton.CFSButtonSchema, IsLastChildState, CreateChildOfUserClassContext("ConfigurationScheduleEditComponentsHorizontalPlacementLeft"));
                    buttonRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
                }

                {
                    // This class name is also configured in the Edit - Components block above.
                    // Here its horizontal spacing comes from SmallFontSize.
                    NThemingContext defaultSpacingsContext = CreateUserClassContext("ConfigurationScheduleEditComponentsHorizontalSpacing");

                    NThemeRule componentsRule = GetRule(NStackPanel.NStackPanelSchema, defaultSpacingsContext);
                    componentsRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SmallFontSize);
                }
            }
        }

        /// <summary>
        /// Entry point for the controller screen styles. It is virtual so a derived theme can
        /// replace it, and it hands all work to CreateControllerStyles.
        /// </summary>
        protected virtual void ControllerTheme()
        {
            CreateControllerStyles();
        }

        /// <summary>
        /// Runs each controller style builder once in a fixed sequence. The wireless lock builder
        /// runs last and calls further builders for its row cells.
        /// </summary>
        private void CreateControllerStyles()
        {
            CreateDoorConfigControlStyles();
            CreateOSDPReadersStyles();
            CreateOSDPioSmartReadersStyles();
            CreateIoSmartReadersStyles();
            CreateControllerConfigControlStyles();
            CreateVisitorCallSettingsControlStyles();
            CreateInformationControlStyles();
            CreateWirelessLockStyles();
        }

        /// <summary>
        /// Styles the wireless lock list: the outer stack and its buttons, the row container and
        /// its rows, alternate-row shading, dark grey row labels, the per-column cells and a
        /// footer.
        /// </summary>
        private void CreateWirelessLockStyles()
        {
            NThemingContext wirelessLockContext = CreateUserClassContext("WirelessLock");
            NThemeRule wirelessLockRule = GetRule(NStackPanel.NStackPanelSchema, wirelessLockContext);
            wirelessLockRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);

            NThemingContext wirelessLockButtonContext = CreateChildOfUserClassContext("WirelessLock");
            NThemeRule wirelessLockButtonRule = GetRule(NButton.NButtonSchema, wirelessLockButtonContext);
            wirelessLockButtonRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

            // Set after the button rule, on the same outer stack rule, so both the list and its
            // child buttons sit on the left.
            wirelessLockRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

            NThemingContext tableFlowContext = CreateUserClassContext("WirelessLockRowContainer");
            NThemeRule tableFlowRule = GetRule(NTableFlowPanel.NTableFlowPanelSchema, tableFlowContext);
            // Pins the row container to exactly 1020 wide, so every row shares one width and the
            // fixed-width cells below line up as columns.
            tableFlowRule.Set(NBoxElement.MinWidthProperty, 1020d);
            tableFlowRule.Set(NBoxElement.MaxWidthProperty, 1020d);

            NThemingContext wirelessLockRowContext = CreateChildOfUserClassContext("WirelessLockRowContainer");
            NThemeRule wirelessLockRowRule = GetRule(NStackPanel.NStackPanelSchema, wirelessLockRowContext);
            // Each row is at least 40 tall, with a LightestGrey fill.
            wirelessLockRowRule.Set(NBoxElement.MinHeightProperty, 40d);
            Background(wirelessLockRowRule, ThemeColors.LightestGrey);

            NThemingContext wirelessLockAltialnatRowContext = CreateUserClassContext("Alternate");
            // A widget that has the Alternate class and also matches the row context gets
            // LighterGrey instead. This shades every other row when alternating rows carry that
            // class.
            NThemeRule wirelessLockAltialnatRowRule = GetRule(NWidget.NWidgetSchema, wirelessLockAltialnatRowContext, wirelessLockRowContext);
            Background(wirelessLockAltialnatRowRule, ThemeColors.LighterGrey);

            // CH5Labels in the rows fill their width, have their height pinned to 40 to match the
            // row minimum, and show white text on DarkGrey.
            NThemeRule wirelessLockGrayRule = GetRule(CH5Label.CH5LabelSchema, wirelessLockRowContext);
            wirelessLockGrayRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            wirelessLockGrayRule.Set(NBoxElement.MinHeightProperty, 40d, true);
            wirelessLockGrayRule.Set(NBoxElement.MaxHeightProperty, 40d, true);
            wirelessLockGrayRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
            Background(wirelessLockGrayRule, ThemeColors.DarkGrey);

            // Each cell builder pins its column's width, so the cells keep their column alignment
            // across rows.
            CreateWirelessLockLabelStyle();
            CreateWirelessLockDescriptionTextBoxesStyle();
            CreateWirelessLockCheckBoxStyle();
            CreateWirelessLockIdTextBoxStyle();
            CreateRemoveSectionStyle();

            // Footer: height pinned to SystemLargeSpacing and width pinned to 1200. FitMode None
            // keeps the children at their own sizes instead of stretching them. Left placement
            // with a 720 left margin starts the footer 720 in from its parent's left edge.
            NThemingContext footerPanelContext = CreateUserClassContext("WirelessLockFooterPanel");
            NThemeRule footerPanelRule = GetRule(NStackPanel.NStackPanelSchema, footerPanelContext);
            footerPanelRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
            footerPanelRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
            footerPanelRule.Set(NBoxElement.MinWidthProperty, 1200d);
            footerPanelRule.Set(NBoxElement.MaxWidthProperty, 1200d);
            footerPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SystemLargeSpacing);
            footerPanelRule.Set(NStackPanel.FitModeProperty, ENStackFitMode.None);
            footerPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            footerPanelRule.Set(NWidget.MarginsProperty, new NMargins(720, 0, 0, 0));

            NThemingContext footerLabelContext = CreateUserClassContext("WirelessLockFooterGrayLabelRule");
            // CH5Labels in the footer class get gray text, unlike the white text used on the row
            // labels.
            NThemeRule labelRule = GetRule(CH5Label.CH5LabelSchema, footerLabelContext);
            labelRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Gray));
        }

        /// <summary>
        /// The device label cell is pinned to SystemXLargeSpacing wide, and the label inside it is
        /// centered on both axes with no border.
        /// </summary>
        private void CreateWirelessLockLabelStyle()
        {
            NThemingContext doorLabelContext = CreateUserClassContext("WirelessLockDeviceLabel");
            NThemeRule deviceLabelRule = GetRule(NStackPanel.NStackPanelSchema, doorLabelContext);
            deviceLabelRule.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
            deviceLabelRule.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);

            NThemingContext wirelessLabelContext = CreateChildOfUserClassContext("WirelessLockDeviceLabel");
            NThemeRule wirelessLabelRule = GetRule(NLabel.NLabelSchema, wirelessLabelContext);
            wirelessLabelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
            wirelessLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
            wirelessLabelRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
        }

        /// <summary>
        /// Id cell: a stack exactly 125 wide that fills the row height and holds a text box exactly
        /// 80 wide and SystemLargeSpacing tall, centered vertically. The padding uses
        /// SystemLargeSpacing, SmallFontSize, 15 and 5.
        /// </summary>
        private void CreateWirelessLockIdTextBoxStyle()
        {
            NThemingContext contextTextBox = CreateUserClassContext("WirelessLockIdTextBox");
            NThemeRule ruleTextBox = GetRule(NStackPanel.NStackPanelSchema, contextTextBox);
            ruleTextBox.Set(NBoxElement.MinWidthProperty, 125d);
            ruleTextBox.Set(NBoxElement.MaxWidthProperty, 125d);
            ruleTextBox.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            Padding(ruleTextBox, new NMargins(SystemLargeSpacing, SmallFontSize, 15, 5));

            NThemingContext childContextTextBox = CreateChildOfUserClassContext("WirelessLockIdTextBox");
            NThemeRule childRuleTextBox = GetRule(NTextBox.NTextBoxSchema, childContextTextBox);
            childRuleTextBox.Set(NBoxElement.MinWidthProperty, 80d);
            childRuleTextBox.Set(NBoxElement.MaxWidthProperty, 80d);
            childRuleTextBox.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
            childRuleTextBox.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
            childRuleTextBox.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
        }

        /// <summary>
        /// Same pattern as the id cell but wider: a 315 cell holding a 300 text box, so the cell is
        /// 15 wider than its box. It uses the same padding and the same centered,
        /// SystemLargeSpacing-tall text box.
        /// </summary>
        private void CreateWirelessLockDescriptionTextBoxesStyle()
        {
            NThemingContext descriptionTextBoxContext = CreateUserClassContext("WirelessLockDescriptionTextBox");
            NThemeRule descriptionTextboxRule = GetRule(NStackPanel.NStackPanelSchema, descriptionTextBoxContext);
            descriptionTextboxRule.Set(NBoxElement.MinWidthProperty, 315d);
            descriptionTextboxRule.Set(NBoxElement.MaxWidthProperty, 315d);
            descriptionTextboxRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            Padding(descriptionTextboxRule, new NMargins(SystemLargeSpacing, SmallFontSize, 15, 5));

            NThemingContext descriptionChildContextTextBox = CreateChildOfUserClassContext("WirelessLockDescriptionTextBox");
            NThemeRule descriptionChildRuleTextBox = GetRule(NTextBox.NTextBoxSchema, descriptionChildContextTextBox);
            descriptionChildRuleTextBox.Set(NBoxElement.MinWidthProperty, 300d);
            descriptionChildRuleTextBox.Set(NBoxElement.MaxWidthProperty, 300d);
            descriptionChildRuleTextBox.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
            descriptionChildRuleTextBox.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
            descriptionChildRuleTextBox.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
        }

        /// <summary>
        /// The check box cell is pinned to SystemXLargeSpacing, the same width as the device label
        /// cell, and the CCheckbox inside it is centered on both axes with no border.
        /// </summary>
        private void CreateWirelessLockCheckBoxStyle()
        {
            NThemingContext doorLabelContext = CreateUserClassContext("WirelessLockRowCheckBox");
            NThemeRule doorLabelListRule = GetRule(NStackPanel.NStackPanelSchema, doorLabelContext);
            doorLabelListRule.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
            doorLabelListRule.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);

            NThemeRule wirelessLockCheckBoxRule = GetRule(CCheckbox.CCheckBoxSchema, CreateChildOfUserClassContext("WirelessLockRowCheckBox"));
            wirelessLockCheckBoxRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
            wirelessLockCheckBoxRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
            wirelessLockCheckBoxRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);

            NThemingContext errorMessageTextBoxContext = CreateUserClassContext("ControllerConfigErrorMessageLabel");
            // The controller config error label class is styled here as well, with a top margin of
            // SmallFontSize and zero on the other sides.
            NThemeRule errorMessageTextBoxRule = GetRule(NLabel.NLabelSchema, errorMessageTextBoxContext);
            errorMessageTextBoxRule.Set(NWidget.MarginsProperty, new NMargins(0, SmallFontSize, 0, 0));
        }
    }
}
