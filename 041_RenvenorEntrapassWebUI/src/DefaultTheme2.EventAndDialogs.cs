/*
 * Builds Nevron NOV theme rules for event list cells and images, expandable section headers, the
 * full status panel, the generic error window and the optional dialog, and then hands off to the
 * grid and card view styles. Each method looks up a rule with GetRule, keyed by a widget schema
 * and one or more theming contexts (user class, child-of or descendant-of), and sets property
 * values on it. Some cell classes get a second, narrower rule that adds a row-descendant context
 * and a theming state, so a different padding applies when those also match. CreateGridViewTheme
 * assigns three shared icon font fields before it calls the grid and card style methods.
 */
using Nevron.Nov;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Implementation

        /// <summary>
        /// Sets up three sizes of event image box: 105, 45 and 24 units. On the two larger sizes,
        /// the corner radius is just under half the side (52 of 105, 22 of 45), which draws a
        /// near-circle. The smallest uses radius 10 on a preferred 24, which gives a rounded square
        /// rather than a circle.
        /// </summary>
        protected virtual void CreateEventTheme()
        {
            NThemeRule eventImageCell = GetRule(NWidget.NWidgetSchema, CreateUserClassContext(ThemeClasses.Event.EventImage));
            NBorder eventImageCellBorder = new NBorder();
            eventImageCellBorder.Fill = new NColorFill(NColor.Black);
            eventImageCellBorder.SetRadiuses(52);
            eventImageCell.Set(NBoxElement.BorderProperty, eventImageCellBorder);
            // Setting the minimum and the maximum to the same 105 locks both dimensions, so layout
            // can neither stretch nor shrink the image box.
            MinimumWidth(eventImageCell, 105, false);
            MaximumWidth(eventImageCell, 105, false);
            MinimumHeight(eventImageCell, 105, false);
            MaximumHeight(eventImageCell, 105, false);
            eventImageCell.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            eventImageCell.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

            NThemeRule eventImageCellDemi = GetRule(NWidget.NWidgetSchema, CreateUserClassContext(ThemeClasses.Event.EventImageDemi));
            NBorder eventImageCellBorderDemi = new NBorder();
            eventImageCellBorderDemi.Fill = new NColorFill(NColor.Black);
            eventImageCellBorderDemi.SetRadiuses(22);
            eventImageCellDemi.Set(NBoxElement.BorderProperty, eventImageCellBorderDemi);
            MinimumWidth(eventImageCellDemi, 45, false);
            MaximumWidth(eventImageCellDemi, 45, false);
            MinimumHeight(eventImageCellDemi, 45, false);
            MaximumHeight(eventImageCellDemi, 45, false);
            eventImageCellDemi.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            eventImageCellDemi.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

            NThemeRule eventImageCellQuarter = GetRule(NWidget.NWidgetSchema, CreateUserClassContext(ThemeClasses.Event.EventImageQuarter));
            NBorder eventImageCellBorderQuarter = new NBorder();
            eventImageCellBorderQuarter.Fill = new NColorFill(NColor.Black);
            eventImageCellBorderQuarter.SetRadiuses(10);
            eventImageCellQuarter.Set(NBoxElement.BorderProperty, eventImageCellBorderQuarter);
            // Only preferred sizes are set here, so unlike the two larger images, layout may still
            // resize the quarter image.
            PreferredWidth(eventImageCellQuarter, 24);
            PreferredHeight(eventImageCellQuarter, 24);
            eventImageCellQuarter.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            eventImageCellQuarter.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            // Remove parent row selector change
            NThemingState removedPadding = CreateState((NSelectorBuilder sb) => {
                // The state matches when NRow.IsCurrentProperty is true. It is reused below to
                // build the narrower padding rule for each of the three cell classes.
                sb.ValueEquals(NRow.IsCurrentProperty, true);
            });

            NThemeRule eventImageCellColumn = GetRule(NCell.NCellSchema, CreateUserClassContext(ThemeClasses.Event.EventImageCell));
            // Base padding of 3 on every side for image cells, used wherever the narrower
            // row-and-state rule below does not match.
            eventImageCellColumn.Set(NBoxElement.PaddingProperty, new NMargins(3), true);

            NThemeRule eventImageCellColumnWhenNotCurrent = GetRule(NCell.NCellSchema,
                CreateUserClassContext(ThemeClasses.Event.EventImageCell),
                CreateDescendantOfTypeContext(NRow.NRowSchema),
                removedPadding);
            // Where the row context and the state match, only the left padding of 3 is kept, and
            // top, right and bottom drop to zero.
            eventImageCellColumnWhenNotCurrent.Set(NBoxElement.PaddingProperty, new NMargins(3, 0, 0, 0), true);

            NThemeRule eventColorCellColumn = GetRule(NCell.NCellSchema, CreateUserClassContext(ThemeClasses.Event.ColorCell));
            eventColorCellColumn.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

            NThemeRule eventColorCellColumnWhenNotCurrent = GetRule(NCell.NCellSchema,
                CreateUserClassContext(ThemeClasses.Event.ColorCell),
                CreateDescendantOfTypeContext(NRow.NRowSchema),
                removedPadding);
            // Both color-cell rules set zero padding, so the color cell stays flush whether or not
            // the narrower rule matches.
            eventColorCellColumnWhenNotCurrent.Set(NBoxElement.PaddingProperty,  NMargins.Zero, true);

            NThemeRule eventIconsCellColumn = GetRule(NCell.NCellSchema, CreateUserClassContext(ThemeClasses.Event.EventIconsCell));
            eventIconsCellColumn.Set(NBoxElement.PaddingProperty, new NMargins(8), true);

            NThemeRule eventIconsCellColumnWhenNotCurrent = GetRule(NCell.NCellSchema,
                CreateUserClassContext(ThemeClasses.Event.EventIconsCell),
                CreateDescendantOfTypeContext(NRow.NRowSchema),
                removedPadding);
            // The narrower icons-cell rule uses the two-value margins form with 8 and 5, which
            // replaces the 8-on-every-side base padding of the rule above.
            eventIconsCellColumnWhenNotCurrent.Set(NBoxElement.PaddingProperty, new NMargins(8, 5), true);


            NThemeRule descriptionCellWidth = null;
            descriptionCellWidth = GetRule(NWidget.NWidgetSchema, CreateUserClassContext(ThemeClasses.Event.DescriptionCellWidth));
            // Equal minimum and maximum fix the description cell at exactly 700 units wide. The
            // event cell below is fixed the same way at 330.
            MinimumWidth(descriptionCellWidth, 700, false);
            MaximumWidth(descriptionCellWidth, 700, false);

            NThemeRule eventCellWidth = null;
            eventCellWidth = GetRule(NWidget.NWidgetSchema, CreateUserClassContext(ThemeClasses.Event.EventCellWidth));
            MinimumWidth(eventCellWidth, 330, false);
            MaximumWidth(eventCellWidth, 330, false);

            NThemeRule eventTimeLabel = GetRule(NLabel.NLabelSchema, CreateUserClassContext(ThemeClasses.Event.TimeLabel));
            eventTimeLabel.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
            double size = 40;
            NBorder border = new NBorder();
            // Radius 20 is half of the 40 size, which gives fully rounded ends on an overlay 40
            // units tall. This rule sets no size itself.
            border.SetRadiuses(size / 2);

            NThemeRule newEvents = GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext(ThemeClasses.Event.NewEventsButtonOverlay));
            // Alpha 175 of 255 makes the primary-colored background about 69% opaque. The text
            // fill below uses 210, about 82%.
            newEvents.Set(NBoxElement.BackgroundFillProperty, new NColorFill(new NColor(ThemeColors.Primary, 175)), true);
            newEvents.Set(NBoxElement.BorderProperty, border, true);
            newEvents.Set(NBoxElement.TextFillProperty, new NColorFill(new NColor(ThemeColors.White, 210)), true);
        }

        /// <summary>
        /// Styles the accordion panel, its section headers, the toggle image, the header pair box
        /// and the expand/collapse triangle symbols. The toggle image is sized as a square of
        /// NormalFontSize.
        /// </summary>
        private void CreateExpandCollapseTheme()
        {
            NThemeRule CFSExpandCollapsePanelTheme = GetRule(NAccordion.NAccordionSchema, CreateUserClassContext(ThemeClasses.ExpandCollapse.MainControl));
            Background(CFSExpandCollapsePanelTheme, new NColorFill(ThemeColors.LightestGrey));

            NThemeRule CFSExpandCollapseHeaderTheme = GetRule(NExpandableSectionHeader.NExpandableSectionHeaderSchema, CreateUserClassContext(ThemeClasses.ExpandCollapse.SectionHeader));
            Padding(CFSExpandCollapseHeaderTheme, NMargins.Zero);

            NThemeRule expandCollapseImageRule = GetRule(NImageBox.NImageBoxSchema, CreateUserClassContext(ThemeClasses.ExpandCollapse.ToggleImageBox));
            expandCollapseImageRule.Set(NPanel.VerticalPlacementProperty, ENVerticalPlacement.Center);
            expandCollapseImageRule.Set(NImageBox.PreferredWidthProperty, NormalFontSize);
            expandCollapseImageRule.Set(NImageBox.PreferredHeightProperty, NormalFontSize);

            NThemeRule expandCollapsePairBoxRule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext(ThemeClasses.ExpandCollapse.HeaderPairBox));
            expandCollapsePairBoxRule.Set(NPairBox.SpacingProperty, 3d);

            // The state matches elements with the SectionHeader user class. It scopes the
            // symbol-box styles below to headers of this control rather than all expandable
            // sections.
            NThemingState inExpandCollapseHeader = CreateState((NSelectorBuilder sb) => {
                sb.UserClass(ThemeClasses.ExpandCollapse.SectionHeader);
            });
            NThemeSkin skin = GetSkin(NSymbolBox.NSymbolBoxSchema);
            // The first style has no visual state and carries only the default padding. The
            // following styles add a state on top of the same contexts.
            NThemeStyle style = skin.GetStyle(inExpandCollapseHeader, InExpandableSectionHeaderContext);
            DefaultPadding(style);
            style = skin.GetStyle(inExpandCollapseHeader, InExpandableSectionHeaderContext, NormalState);
            // In the normal state the symbol is a right-pointing black triangle, SmallFontSize
            // square, marking a collapsed section.
            NSymbol collapsedSymbol = NSymbol.Create(ENSymbolShape.TriangleRight, new NSize(SmallFontSize, SmallFontSize), new NColorFill(NColor.Black), null);
            style.Set(NSymbolBox.SymbolProperty, collapsedSymbol);
            ControlBackground(style);

            // Adding InExpandableSectionContext and ExpandedState narrows this style to expanded
            // sections, where the triangle points down instead.
            style = skin.GetStyle(inExpandCollapseHeader, InExpandableSectionHeaderContext, InExpandableSectionContext, ExpandedState);
            NSymbol expandedSymbol = NSymbol.Create(ENSymbolShape.TriangleDown, new NSize(SmallFontSize, SmallFontSize), new NColorFill(NColor.Black), null);
            style.Set(NSymbolBox.SymbolProperty, expandedSymbol);
        }
        /// <summary>
        /// Only forwards to the virtual method below, so a subclass that overrides
        /// CreateFullStatusTheme changes what this entry point applies.
        /// </summary>
        private void CreateFullStatusStyles()
        {
            CreateFullStatusTheme();
        }
        protected virtual void CreateFullStatusTheme()
        {
            NThemingContext fullStatusContext = CreateUserClassContext(ThemeClasses.FullStatus.FullStatusContent);
            NThemeRule fullStatusDockPanelRule = GetRule(NDockPanel.NDockPanelSchema, fullStatusContext);

            fullStatusDockPanelRule.Set(NDockPanel.VerticalSpacingProperty, 5.0);
            // The four values are left, top, right and bottom: large spacing on both sides,
            // SecondaryButtonSize at the top and SmallFontSize at the bottom.
            fullStatusDockPanelRule.Set(NDockPanel.PaddingProperty, new NMargins(SystemLargeSpacing, SecondaryButtonSize, SystemLargeSpacing, SmallFontSize));
        }
        /// <summary>
        /// The error window's main dock panel fills its host in both directions. Pair boxes
        /// anywhere inside it get spacing, margins and vertical centering.
        /// </summary>
        protected virtual void CreateGenericErrorWindowTheme()
        {
            NThemingContext genericOptionalMainPanel = CreateUserClassContext(ThemeClasses.GenericErrorWindow.GenericErrorWindowMainPanel);
            NThemeRule genericOptionalMainPanelRule = GetRule(NDockPanel.NDockPanelSchema, genericOptionalMainPanel);

            genericOptionalMainPanelRule.Set(NDockPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            genericOptionalMainPanelRule.Set(NDockPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            // A descendant-of-user-class context matches pair boxes at any depth under the main
            // panel, not only direct children.
            NThemingContext innerPairBoxContext = CreateDescendantOfUserClassContext(ThemeClasses.GenericErrorWindow.GenericErrorWindowMainPanel);
            NThemeRule innerPairBox = GetRule(NPairBox.NPairBoxSchema, innerPairBoxContext);
            innerPairBox.Set(NPairBox.SpacingProperty, SystemLargeSpacing);
            innerPairBox.Set(NPairBox.MarginsProperty, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, SmallFontSize));
            innerPairBox.Set(NPairBox.VerticalPlacementProperty, ENVerticalPlacement.Center);

            NThemingContext cfsLabelInPairBox = CreateChildOfTypeContext(NPairBox.NPairBoxSchema);
            NThemeRule cfsLabelInPairBoxRule = GetRule(CFSLabel.CFSLabelSchema, cfsLabelInPairBox, innerPairBoxContext);

            NThemingContext labelInPairBox = CreateChildOfTypeContext(NPairBox.NPairBoxSchema);
            // Labels that are direct children of a pair box, within that descendant context, are
            // set to no wrap and the normal font size.
            NThemeRule labelInPairBoxRule = GetRule(NLabel.NLabelSchema, labelInPairBox, innerPairBoxContext);
            labelInPairBoxRule.Set(NLabel.TextWrapModeProperty, ENTextWrapMode.NoWrap);
            DefaultFont(labelInPairBoxRule, NormalFontSize);
        }
        /// <summary>
        /// Targets the pair box that carries the OptionalDialog user class itself, and then its
        /// direct children, through a child-of-user-class context.
        /// </summary>
        private void CreateGenericOptionalDialogStyle()
        {
            NThemingContext genericOptionalMainPanel = CreateUserClassContext(ThemeClasses.GenericErrorWindow.OptionalDialog);
            NThemeRule genericOptionalMainPanelRule = GetRule(NPairBox.NPairBoxSchema, genericOptionalMainPanel);

            genericOptionalMainPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            genericOptionalMainPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            genericOptionalMainPanelRule.Set(NPairBox.SpacingProperty, SystemLargeSpacing);
            // Equal large spacing on left, top and right, with a bottom margin of 15.
            Margins(genericOptionalMainPanelRule, new NMargins(SystemLargeSpacing, SystemLargeSpacing, SystemLargeSpacing, 15));

            NThemingContext labelInPairBox = CreateChildOfUserClassContext(ThemeClasses.GenericErrorWindow.OptionalDialog);
            // CFSLabel children of the dialog pair box are centered horizontally and fit
            // vertically.
            NThemeRule labelInPairBoxRule = GetRule(Entrapass.Web.UI.Controls.CFSLabel.CFSLabelSchema, labelInPairBox);
            labelInPairBoxRule.Set(NPairBox.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            labelInPairBoxRule.Set(NPairBox.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            // Reuses the same child context, so a pair box nested directly in the dialog fills its
            // space and uses a tighter spacing of 5.
            NThemeRule labelNPairBox = GetRule(NPairBox.NPairBoxSchema, labelInPairBox);
            labelNPairBox.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            labelNPairBox.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            labelNPairBox.Set(NPairBox.SpacingProperty, 5d);
        }

        /// <summary>
        /// The three icon fonts are assigned before GridViewStyles and CardViewStyles run, so any
        /// read of these fields inside those methods sees the new fonts. Sizes are H2Size for the
        /// top font, 18 for the bottom font and 43 for the main font.
        /// </summary>
        protected virtual void CreateGridViewTheme()
        {
            gridViewTopIconFont = CreateDefaultIconsFont(H2Size);
            gridViewBottomIconFont = CreateDefaultIconsFont(18);
            gridViewMainIconFont = CreateDefaultIconsFont(43);
            GridViewStyles();
            CardViewStyles();
        }
        #endregion
    }
}
