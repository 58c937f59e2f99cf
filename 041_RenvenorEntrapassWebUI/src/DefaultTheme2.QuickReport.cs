/*
 * Registers the styling rules for the quick report screens on a theme derived from NWindows8Theme.
 * The rules cover sizes, fills, borders, spacing and padding for buttons, date boxes, labels, text
 * boxes, image boxes and panels. Each block follows one pattern: build a theming context from a
 * user class name, ask GetRule for the rule that matches a widget schema plus that context and any
 * states, then set property values on that rule. A widget gets a look only by carrying the
 * matching user class name, so the strings here must match the names used where the screens are
 * built. Shared measures such as SystemLargeSpacing, SmallFontSize and the ThemeColors palette
 * come from the rest of the partial class.
 */
namespace Renvenor.Entrapass.Web.UI
{
	using Nevron.Nov.Dom;
	using Nevron.Nov.Graphics;
	using Nevron.Nov.Graphics.Drawing2D;
	using Nevron.Nov.Layout;
	using Nevron.Nov.UI;
	using Renvenor.Entrapass.Web.UI.Controls;

    public partial class DefaultTheme2 : NWindows8Theme
	{
        #region Protected Methods

        /// <summary>
        /// Protected and virtual, so a derived theme can override it to restyle the quick report,
        /// or call the base method and then adjust single rules. It returns nothing; its whole
        /// effect is the values it puts on the rules that GetRule hands back.
        /// </summary>
        protected virtual void CreateQuickReportTheme()
        {


            // Both locals are reused by every block below. Each block reassigns context before
            // calling GetRule, so every Set call lands on the rule fetched just above it.
            NThemingContext context;
            NThemeRule themeRule;


            // Date/time buttons are locked to a height of 35, because min and max height are
            // equal. They are at least 178 wide and white with primary-coloured text at rest.
            context = this.CreateUserClassContext("QuickReportDateTimeButton");
            themeRule = this.GetRule(NButton.NButtonSchema, context);

            themeRule.Set(NButton.MinHeightProperty, 35d, true);
            themeRule.Set(NButton.MaxHeightProperty, 35d, true);
            themeRule.Set(NButton.MinWidthProperty, 178d, true);
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(NColor.White), true);
            themeRule.Set(NButton.TextFillProperty, new NColorFill(ThemeColors.Primary), true);

            // Rule for a button that is both selected and hovered. It changes only the background
            // to PrimaryDark and sets no text fill.
            themeRule = this.GetRule(NButton.NButtonSchema, IsSelectedState, IsMouseOverState, context);
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);

            // Hover alone inverts the resting look: a PrimaryDark background with white text,
            // replacing the white background and primary text set above.
            themeRule = this.GetRule(NButton.NButtonSchema, IsMouseOverState, context);
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);
            themeRule.Set(NButton.TextFillProperty, new NColorFill(NColor.White), true);

            // Event type buttons repeat the date/time button styling state for state. Only the
            // minimum width differs, 209 instead of 178, so a change to one set of buttons usually
            // has to be made to the other as well.
            context = this.CreateUserClassContext("QuickReportEventTypeButton");
            themeRule = this.GetRule(NButton.NButtonSchema, context);

            themeRule.Set(NButton.MinHeightProperty, 35d, true);
            themeRule.Set(NButton.MaxHeightProperty, 35d, true);
            themeRule.Set(NButton.MinWidthProperty, 209d, true);
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(NColor.White), true);
            themeRule.Set(NButton.TextFillProperty, new NColorFill(ThemeColors.Primary), true);

            themeRule = this.GetRule(NButton.NButtonSchema, IsSelectedState, IsMouseOverState, context);
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);

            themeRule = this.GetRule(NButton.NButtonSchema, IsMouseOverState, context);
            // Two Set calls share this line: the hover background and the white hover text,
            // matching the date/time button's hover rule.
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true); themeRule.Set(NButton.TextFillProperty, new NColorFill(NColor.White), true);



            // Date/time boxes take their locked height from SecondaryButtonSize instead of the
            // literal 35 used for the buttons. They share the 178 minimum width of the date/time
            // buttons so the two line up.
            context = this.CreateUserClassContext("QuickReportDateTimeBox");
            themeRule = this.GetRule(CDateTimeBox.CDateTimeBoxSchema, context);

            themeRule.Set(CDateTimeBox.MinHeightProperty, SecondaryButtonSize, true);
            themeRule.Set(CDateTimeBox.MaxHeightProperty, SecondaryButtonSize, true);
            themeRule.Set(CDateTimeBox.MinWidthProperty, 178d, true);

            // A pair box tagged with this class gets a spacing of 5 between its two halves.
            context = this.CreateUserClassContext("QuickReportDateTimeSpacing");
            themeRule = this.GetRule(NPairBox.NPairBoxSchema, context);

            themeRule.Set(NPairBox.SpacingProperty, 5d);

            // Interval section: white and locked to 290 high. Padding is SystemLargeSpacing on the
            // left, top and right and 79 at the bottom, so the content area is 290 minus the top
            // spacing minus 79. Stacked children sit 15 apart.
            context = this.CreateUserClassContext("QuickReportIntervalSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, 79));
            themeRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NBoxElement.MaxHeightProperty, 290d, true);
            themeRule.Set(NBoxElement.MinHeightProperty, 290d, true);
            themeRule.Set(NStackPanel.VerticalSpacingProperty, 15d);

            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, InParentContext, context);

            // The event section shares the locked 290 height and white fill of the interval
            // section. It uses a bottom padding of 50 instead of 79 and sets no vertical spacing
            // of its own.
            context = this.CreateUserClassContext("QuickReportEventSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, 50));
            themeRule.Set(NBoxElement.MaxHeightProperty, 290d, true);
            themeRule.Set(NBoxElement.MinHeightProperty, 290d, true);

            // Top section: right padding is 0 and bottom padding is 64. Its children are laid out
            // with a horizontal gap of 57.
            context = this.CreateUserClassContext("QuickReportTopSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, SystemLargeSpacing, 0, 64));
            themeRule.Set(NStackPanel.HorizontalSpacingProperty, 57d);

            // Output destination switch buttons get a locked SecondaryButtonSize height and a
            // minimum width of 112. They are placed at the top left instead of stretching to fill
            // their slot.
            context = this.CreateUserClassContext("QuickReportOutputDestinationButton");
            themeRule = this.GetRule(CSwitchButton.CSwitchButtonSchema, context);

            themeRule.Set(CSwitchButton.MinHeightProperty, SecondaryButtonSize, true);
            themeRule.Set(CSwitchButton.MaxHeightProperty, SecondaryButtonSize, true);
            themeRule.Set(CSwitchButton.MinWidthProperty, 112d, true);
            themeRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            themeRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);

            context = this.CreateUserClassContext("QuickReportOutputPairBoxSpacing");
            themeRule = this.GetRule(NPairBox.NPairBoxSchema, context);

            // The spacing reuses SmallFontSize, a font-size constant, as a length, so it moves
            // whenever that constant changes.
            themeRule.Set(NPairBox.SpacingProperty, SmallFontSize);

            context = this.CreateUserClassContext("QuickReportFormatPairBoxSpacing");
            themeRule = this.GetRule(NPairBox.NPairBoxSchema, context);

            themeRule.Set(NPairBox.SpacingProperty, 15d);

            // The email message label only has its text recoloured to LightGrey; this rule sets no
            // font or size.
            context = this.CreateUserClassContext("QuickReportEmailMessage");
            themeRule = this.GetRule(NLabel.NLabelSchema, context);

            themeRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LightGrey));

            // The email text box is locked to 417 by 100 and anchored top-left, so it keeps that
            // size whatever room its parent offers.
            context = this.CreateUserClassContext("QuickReportEmailTextBox");
            themeRule = this.GetRule(NTextBox.NTextBoxSchema, context);

            themeRule.Set(NTextBox.MinWidthProperty, 417d, true);
            themeRule.Set(NTextBox.MaxWidthProperty, 417d, true);
            themeRule.Set(NTextBox.MaxHeightProperty, 100d, true);
            themeRule.Set(NTextBox.MinHeightProperty, 100d, true);
            themeRule.Set(NTextBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            themeRule.Set(NTextBox.VerticalPlacementProperty, ENVerticalPlacement.Top);

            // Output message labels are capped at a width of 250; no minimum is set, so shorter
            // text stays narrower.
            context = this.CreateUserClassContext("QuickReportOutputMessage");
            themeRule = this.GetRule(NLabel.NLabelSchema, context);

            themeRule.Set(NLabel.MaxWidthProperty, 250d, true);

            // The user class QuickReportFormatButton is registered for two schemas. Here the
            // NImageBox is held to exactly 50 by 50, with SmallFontSize margins on every side, and
            // centred. The three rules below style an NStackPanel that carries the same class, and
            // they are told apart by schema and state.
            context = this.CreateUserClassContext("QuickReportFormatButton");
            themeRule = this.GetRule(NImageBox.NImageBoxSchema, context);

            themeRule.Set(NImageBox.MaxHeightProperty, 50d);
            themeRule.Set(NImageBox.MaxWidthProperty, 50d);
            themeRule.Set(NImageBox.MinHeightProperty, 50d);
            themeRule.Set(NImageBox.MinWidthProperty, 50d);
            themeRule.Set(NImageBox.MarginsProperty, new NMargins(SmallFontSize));
            themeRule.Set(NImageBox.VerticalPlacementProperty, ENVerticalPlacement.Center);
            themeRule.Set(NImageBox.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

            context = this.CreateUserClassContext("QuickReportFormatButton");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, IsMouseOverState, context);

            // When hovered, the panel gets a LightGrey border built by CreateFilledBorder with the
            // two extra arguments of 5.
            themeRule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LightGrey, 5, 5));

            context = this.CreateUserClassContext("QuickReportFormatButton");
            // Base rule for the format panel: a transparent border with a thickness of 3. The
            // hover and selected rules set only a border, not a thickness, so the thickness of 3
            // for this panel comes from this rule alone.
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(NColor.Transparent));
            themeRule.Set(NStackPanel.BorderThicknessProperty, new NMargins(3));

            context = this.CreateUserClassContext("QuickReportFormatButton");
            // When selected, the panel gets a Primary border built with the same arguments as the
            // hover border.
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, IsSelectedState, context);

            themeRule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary, 5, 5));

            // QuickReportFormatSelected gives the selected look as a plain class: a Primary border
            // with its own thickness of 3, not tied to IsSelectedState. A panel shows it just by
            // carrying this class name.
            context = this.CreateUserClassContext("QuickReportFormatSelected");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary, 5, 5));
            themeRule.Set(NStackPanel.BorderThicknessProperty, new NMargins(3));

            // Customize section: white, padded by SystemLargeSpacing on all sides, and locked to
            // 1270 wide.
            context = this.CreateUserClassContext("QuickReportCustomizeSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing));
            themeRule.Set(NBoxElement.MaxWidthProperty, 1270d);
            themeRule.Set(NBoxElement.MinWidthProperty, 1270d);

            // The bottom section shares the 1270 width and white fill, but pads only its top by
            // SystemLargeSpacing.
            context = this.CreateUserClassContext("QuickReportCustomizeBottomSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NBoxElement.PaddingProperty, new NMargins(0, SystemLargeSpacing, 0, 0));
            themeRule.Set(NBoxElement.MaxWidthProperty, 1270d);
            themeRule.Set(NBoxElement.MinWidthProperty, 1270d);

            context = this.CreateUserClassContext("QuickReportSelectColumnLabel");
            themeRule = this.GetRule(CH3Label.CH3LabelSchema, context);

            // A top margin of -15 pulls the column label 15 units up toward the element above it.
            themeRule.Set(NLabel.MarginsProperty, new NMargins(0, -15, 0, 0), true);

            context = this.CreateUserClassContext("QuickReportTableColumn");
            // Uses the base NWidget schema, so any kind of widget tagged QuickReportTableColumn
            // gets the locked height of 55.
            themeRule = this.GetRule(NWidget.NWidgetSchema, context);

            themeRule.Set(NWidget.MinHeightProperty, 55d, true);
            themeRule.Set(NWidget.MaxHeightProperty, 55d, true);

            context = this.CreateUserClassContext("QuickReportInsertButton");
            themeRule = this.GetRule(NButton.NButtonSchema, context);

            // The insert button's border is replaced with a new empty NBorder, its minimum height
            // is 39, and DefaultFont applies H2Size in the regular style to this same rule.
            themeRule.Set(NButton.BorderProperty, new NBorder());
            themeRule.Set(NButton.MinHeightProperty, 39d, true);

            DefaultFont(themeRule, H2Size, ENFontStyle.Regular, true);

            // The hovered state restates the same empty border.
            themeRule = this.GetRule(NButton.NButtonSchema, IsMouseOverState, context);

            themeRule.Set(NButton.BorderProperty, new NBorder());

            context = this.CreateUserClassContext("QuickReportDateTimeError");
            themeRule = this.GetRule(CDateTimeBox.CDateTimeBoxSchema, context);

            // Date/time boxes tagged with the error class get a red filled border. Both size
            // arguments are 4 pixels converted through Px2Dip, so the border follows the display
            // scaling.
            themeRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Red, 4.Px2Dip(), 4.Px2Dip()));

            context = this.CreateUserClassContext("QuickReportCompleteButton");
            themeRule = this.GetRule(NButton.NButtonSchema, context);

            // The complete button is white with Primary text at rest. On hover its background
            // changes to PrimaryDarker.
            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NButton.TextFillProperty, new NColorFill(ThemeColors.Primary));

            themeRule = this.GetRule(NButton.NButtonSchema, IsMouseOverState, context);

            themeRule.Set(NButton.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

            // Built on the NWidget schema with InParentContext ahead of the hover state and the
            // class. The white text is set through this rule rather than on the NButton hover rule
            // above, pairing white text with the PrimaryDarker background.
            themeRule = this.GetRule(NWidget.NWidgetSchema, InParentContext, IsMouseOverState, context);

            themeRule.Set(NWidget.TextFillProperty, new NColorFill(NColor.White), true);

            context = this.CreateUserClassContext("QuickReportCompleteButtonImage");
            themeRule = this.GetRule(NImageBox.NImageBoxSchema, context);

            // The complete button's image is capped at 23 by 23. There is no minimum, so smaller
            // images keep their own size.
            themeRule.Set(NImageBox.MaxHeightProperty, 23d);
            themeRule.Set(NImageBox.MaxWidthProperty, 23d);

            context = this.CreateUserClassContext("QuickReportEmailLabelColor");
            themeRule = this.GetRule(CH4Label.CH4LabelSchema, context);

            themeRule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Grey));

            context = this.CreateUserClassContext("QuickReportCompleteEmailHeader");
            themeRule = this.GetRule(CH3Label.CH3LabelSchema, context);

            // The email header is set through DefaultFont at size 15, bold, with false as the last
            // argument, unlike the true passed for the insert button.
            DefaultFont(themeRule, 15, ENFontStyle.Bold, false);

            context = this.CreateUserClassContext("QuickReportCompletedMainContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // The completed main container fills its parent in both directions. Its padding and
            // the gap between stacked children both use SystemMediumSpacing.
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemMediumSpacing));
            themeRule.Set(NStackPanel.VerticalSpacingProperty, SystemMediumSpacing);
            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            themeRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            context = this.CreateUserClassContext("QuickReportCompletedButtonGroup");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // Buttons in the completed group are spaced horizontally by SmallFontSize.
            themeRule.Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);

            context = this.CreateUserClassContext("QuickReportEmailCompletedContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.White));

            context = this.CreateUserClassContext("QuickReportEmailCompletedPanel");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // Stacked children in the email completed panel sit 15 apart, with padding built from
            // 0 and SystemXLargeSpacing.
            themeRule.Set(NStackPanel.VerticalSpacingProperty, 15d);
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(0, SystemXLargeSpacing));

            context = this.CreateUserClassContext("QuickReportCompleteStepContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // This light grey, FromRGB(238, 238, 238), is written out here and again in the
            // customize, filter main and processing main containers. It is not taken from
            // ThemeColors, so a change of that grey has to be made in all four places.
            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));
            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            themeRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            context = this.CreateUserClassContext("QuickReportCompleteTableContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            themeRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            context = this.CreateUserClassContext("QuickReportCompleteEmailContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // Padding on the left, right and bottom is SystemLargeSpacing; the top uses the
            // smaller SmallFontSize.
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing, SmallFontSize, SystemLargeSpacing, SystemLargeSpacing));
            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            themeRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            context = this.CreateUserClassContext("QuickReportCustomizeContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // Customize container: grey, fills its parent, and stacks its children
            // SystemLargeSpacing apart. Its top padding is SmallFontSize and its bottom padding is
            // 25.
            themeRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);
            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(0, SmallFontSize, 0, 25));
            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            themeRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            context = this.CreateUserClassContext("QuickReportCustomizeFilterLeftContainer");

            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // The filter's left container spaces its children 85 apart horizontally; the main
            // container below uses SystemXLargeSpacing.
            themeRule.Set(NStackPanel.HorizontalSpacingProperty, 85d);

            context = this.CreateUserClassContext("QuickReportCustomizeFilterMainContainer");

            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.HorizontalSpacingProperty, SystemXLargeSpacing);

            context = this.CreateUserClassContext("QuickReportCustomizeDoorContainer");

            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemMediumSpacing, 0));

            context = this.CreateUserClassContext("QuickReportCustomizeDefineFilterContainer");

            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // A top padding of 15 pushes the define-filter content down.
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(0, 15, 0, 0));

            context = this.CreateUserClassContext("QuickReportFilterMainContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));

            context = this.CreateUserClassContext("QuickReportFilterComponentContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // The filter component container is centred horizontally instead of fitted, so it
            // takes its own width. Its stacked children, padding and margins use
            // SystemLargeSpacing.
            themeRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing));
            themeRule.Set(NStackPanel.MarginsProperty, new NMargins(0, SystemLargeSpacing));
            themeRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

            context = this.CreateUserClassContext("QuickReportFilterButtonContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);



            // Utility classes named by their spacing. The 15 and 32 versions use literal values.
            context = this.CreateUserClassContext("QuickReportVerticalSpacing15");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.VerticalSpacingProperty, 15d);

            context = this.CreateUserClassContext("QuickReportVerticalSpacing32");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.VerticalSpacingProperty, 32d);

            context = this.CreateUserClassContext("QuickReportFilterColumnContainer");
            themeRule = this.GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, context);

            // The filter column wrap panel has a preferred size of 885 by 150. Columns are
            // SystemXLargeSpacing apart across and 15 apart down. Margins and padding are zero, so
            // only these spacings separate the columns.
            themeRule.Set(NWrapFlowPanel.HorizontalSpacingProperty, SystemXLargeSpacing);
            themeRule.Set(NWrapFlowPanel.VerticalSpacingProperty, 15d);
            themeRule.Set(NWrapFlowPanel.PreferredWidthProperty, 885d);
            themeRule.Set(NWrapFlowPanel.PreferredHeightProperty, 150d);
            themeRule.Set(NWrapFlowPanel.MarginsProperty, NMargins.Zero);
            themeRule.Set(NWrapFlowPanel.PaddingProperty, NMargins.Zero);

            context = this.CreateUserClassContext("QuickReportVerticalSpacing10");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // QuickReportVerticalSpacing10 takes its value from SmallFontSize, not a literal, so
            // the spacing follows that constant.
            themeRule.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);

            context = this.CreateUserClassContext("QuickReportHorizontalSpacing15");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.HorizontalSpacingProperty, 15d);

            context = this.CreateUserClassContext("QuickReportOutputSectionContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.White));
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing));
            // The output section is locked to 495 wide by equal min and max width, white, and
            // padded by SystemLargeSpacing.
            themeRule.Set(NStackPanel.MinWidthProperty, 495d);
            themeRule.Set(NStackPanel.MaxWidthProperty, 495d);

            context = this.CreateUserClassContext("QuickReportFormatContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.HorizontalSpacingProperty, SystemMediumSpacing);

            context = this.CreateUserClassContext("QuickReportProcessingInnerContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.White));
            // The processing inner container is white and inset within its parent by margins:
            // SystemLargeSpacing at the sides, SmallFontSize at the top and 15 at the bottom.
            themeRule.Set(NStackPanel.MarginsProperty, new NMargins(SystemLargeSpacing, SmallFontSize, SystemLargeSpacing, 15));

            context = this.CreateUserClassContext("QuickReportProcessingMainContainer");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            themeRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(NColor.FromRGB(238, 238, 238)));

            context = this.CreateUserClassContext("QuickReportSelectAllSection");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // A top padding of 2 nudges the select-all content down.
            themeRule.Set(NStackPanel.PaddingProperty, new NMargins(0, 2, 0, 0));

            context = this.CreateUserClassContext("QuickReportMarginZero");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // QuickReportMarginZero clears a stack panel's margins with NMargins.Zero, passing
            // true as the third argument.
            themeRule.Set(NStackPanel.MarginsProperty, NMargins.Zero, true);

            context = this.CreateUserClassContext("QuickReportMargin15");
            themeRule = this.GetRule(NStackPanel.NStackPanelSchema, context);

            // QuickReportMargin15 sets a top margin of -15, pulling the panel 15 units upward, the
            // same offset the column label rule uses.
            themeRule.Set(NStackPanel.MarginsProperty, new NMargins(0, -15, 0, 0));
        }


        #endregion

    }
}
