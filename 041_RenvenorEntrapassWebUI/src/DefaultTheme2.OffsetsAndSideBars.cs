/*
 * Registers theme rules that style widgets tagged with user class names: padding and margin
 * presets, fixed-height top and action bars, and an auto-complete side bar built around a list
 * box. Each rule is fetched through GetRule with a schema and a chain of context selectors, then
 * given values directly or through the theme's helper methods. CreateAutoCompleteSideBarTheme
 * first runs CreateTopSideBarTheme. It then takes the list box rule and label skin that
 * CreateListBoxTheme hands back through out parameters and adds width and padding to them. Sizes
 * come from the theme's spacing constants, SideBarWidth and a few literal values.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Offset Styles
        /// <summary>
        /// Each user class gets padding on a chosen set of sides. The four-value NMargins reads
        /// left, top, right, bottom, and the two-value form reads horizontal then vertical, so
        /// CommonOffset10TopBottom with NMargins(0, SmallFontSize) pads only top and bottom. The
        /// number in a class name is not computed: sizes come from SmallFontSize,
        /// SystemMediumSpacing and SystemLargeSpacing, so changing one of these constants changes
        /// every class that uses it.
        /// </summary>
        private void CreateCommonOffsetStyles()
        {
            NThemeRule rule;

            // Common Offset 10 top.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset10Top"));
            this.Padding(rule, new NMargins(0, SmallFontSize, 0, 0));

            // Common Offset 10 top and bottom.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset10TopBottom"));
            this.Padding(rule, new NMargins(0, SmallFontSize));

            // Common Offset 10 bottom.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset10Bottom"));
            this.Padding(rule, new NMargins(0, 0, 0, SmallFontSize));

            // Common Offset 15 up and down.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset15UpDown"));
            // Unlike its neighbours, this class uses a literal 15 rather than a theme constant, so
            // it does not follow changes to the spacing values.
            this.Padding(rule, new NMargins(0, 15));

            // Common Offset 20 from all around.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20AllAround"));
            this.Padding(rule, new NMargins(SystemMediumSpacing));

            // Common Offset 20 top and right.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20TopRight"));
            this.Padding(rule, new NMargins(0, SystemMediumSpacing, SystemMediumSpacing, 0));

            // Common Offset 20 top and 10 right.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20Top10Right"));
            this.Padding(rule, new NMargins(0, SystemMediumSpacing, SmallFontSize, 0));

            // Common Offset 20 left and right.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20LeftRight"));
            this.Padding(rule, new NMargins(SystemMediumSpacing, 0));

            // Common Offset 20 left and right and bottom.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20LeftRightBottom"));
            this.Padding(rule, new NMargins(
                SystemMediumSpacing, 0,
                SystemMediumSpacing, SystemMediumSpacing));

            // Common Offset 20 top and right and bottom.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset20TopRightBottom"));
            this.Padding(rule, new NMargins(
                0, SystemMediumSpacing,
                SystemMediumSpacing, SystemMediumSpacing));

            // Common Offset 30 left and top.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset30LeftAndTop"));
            this.Padding(rule, new NMargins(SystemLargeSpacing, SystemLargeSpacing, 0, 0));
            // The CommonMarginOffset classes repeat the padding preset above as outer margins, so
            // the space is added outside the widget's box instead of inside it.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonMarginOffset30LeftAndTop"));
            this.Margins(rule, new NMargins(SystemLargeSpacing, SystemLargeSpacing, 0, 0));

            // Common Offset 30 all arround.
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonOffset30AllAround"));
            this.Padding(rule, new NMargins(SystemLargeSpacing));
            rule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("CommonMarginOffset30AllAround"));
            this.Margins(rule, new NMargins(SystemLargeSpacing));
        }
        #endregion

        #region Top Bar

        /// <summary>
        /// Both bars are held at exactly 50 units tall by setting minimum and maximum height to the
        /// same value, with SystemLargeSpacing padding on left and right and zero margins.
        /// </summary>
        private void CreateCommonTopBarStyles()
        {
            var backgroundColor = ThemeColors.LightestGrey;

            {
                // Each rule sits in its own block so that both blocks can declare a local named
                // rule.
                NThemeRule rule;
                rule = this.GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("CommonActionBar"));
                rule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, 0));
                rule.Set(NBoxElement.MinHeightProperty, 50.0);
                rule.Set(NBoxElement.MaxHeightProperty, 50.0);
                this.Margins(rule, NMargins.Zero);
            }

            {
                NThemeRule rule;
                rule = this.GetRule(NBoxElement.NBoxElementSchema, CreateUserClassContext("CommonTopBar"));

                rule.Set(NBoxElement.PaddingProperty, new NMargins(SystemLargeSpacing, 0));
                rule.Set(NBoxElement.MinHeightProperty, 50.0);
                rule.Set(NBoxElement.MaxHeightProperty, 50.0);
                // Only the top bar gets the LightestGrey background; the action bar has no
                // background set here.
                this.Background(rule, backgroundColor);
                this.Margins(rule, NMargins.Zero);
            }
        }
        #endregion

        #region Auto Complete Side Bar Theme
        /// <summary>
        /// Builds on CreateTopSideBarTheme, which styles the AutoCompleteSideBar class at widget
        /// level. Here the same class name is also targeted on the dock panel and stack panel
        /// schemas, so the grey fill and the 15-unit vertical spacing between stacked children
        /// apply only when the tagged element is of that type.
        /// </summary>
        private void CreateAutoCompleteSideBarTheme()
        {
            this.CreateTopSideBarTheme();

            #region Container
            var autoCompleteContainerRule = this.GetRule(NDockPanel.NDockPanelSchema, CreateUserClassContext("AutoCompleteSideBar"));
            autoCompleteContainerRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

            var autoCompleteSideBarRule = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AutoCompleteSideBar"));
            autoCompleteSideBarRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15.0);

            NThemeRule listBoxRule;
            NThemeSkin labelSkin;
            this.CreateListBoxTheme(out listBoxRule, out labelSkin);

            // Labels inside the AutoCompleteSideBar are pinned to SideBarWidth by equal minimum
            // and maximum widths, matching the list box width set in CreateListBoxTheme.
            var labelStyle = labelSkin.GetStyle(CreateChildOfUserClassContext("AutoCompleteSideBar"));
            this.MinimumWidth(labelStyle, SideBarWidth);
            this.MaximumWidth(labelStyle, SideBarWidth);

            // The list box gets 32 units of top padding here rather than in CreateListBoxTheme,
            // and labels get SystemMediumSpacing on top only.
            this.Padding(listBoxRule, new NMargins(0, 32, 0, 0));
            this.Padding(labelStyle, new NMargins(0, SystemMediumSpacing, 0, 0));

            #endregion
        }

        /// <summary>
        /// Returns the ListBoxSideBar list box rule and the label skin through out parameters, so
        /// the caller can add settings to them after this method has filled in the shared ones.
        /// </summary>
        private void CreateListBoxTheme(
            out NThemeRule sideBarListBox,
            out NThemeSkin labelSkin)
        {
            #region
            sideBarListBox = this.GetRule(NListBox.NListBoxSchema, CreateUserClassContext("ListBoxSideBar"));
            this.MinimumWidth(sideBarListBox, SideBarWidth);
            this.MaximumWidth(sideBarListBox, SideBarWidth);
            sideBarListBox.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill, true);
            sideBarListBox.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

            // Item collections under an AutoCompleteSideBar get a LightestGrey item background,
            // the resting colour that the mouse-over and selected rules below replace with
            // Primary.
            var sideBarItemsCollection = this.GetRule(NListBoxItemCollection.NListBoxItemCollectionSchema, InParentContext, CreateChildOfUserClassContext("AutoCompleteSideBar"));
            sideBarItemsCollection.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);


            // Items lose their margins, borders and padding, leaving the label padding further
            // down as the only spacing between rows.
            var sideBarItem = this.GetRule(NListBoxItem.NListBoxItemSchema, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));
            this.ClearMargins(sideBarItem);
            this.ClearBorderAndBorderThickness(sideBarItem);
            this.ClearPadding(sideBarItem);

            // Label style in default mode
            labelSkin = this.GetSkin(NLabel.NLabelSchema);
            //Label Style in default mode 
            var labelDefaultState = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));

            // Label style in MouseOver state
            var labelMouseOverState = this.GetRule(NListBoxItem.NListBoxItemSchema, this.IsMouseOverState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));
            // Despite the variable name, this rule targets the list box item itself in mouse-over
            // state; its Primary background is what the inverted label colours below sit on.
            labelMouseOverState.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);


            var labelSelectedState = this.GetRule(NListBoxItem.NListBoxItemSchema, this.IsSelectedState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));
            labelSelectedState.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

            // The label font size is taken from SystemXSmallSpacing, and every label rule in this
            // method uses it.
            double fontSize = SystemXSmallSpacing;

            // Two label styles cover different nesting depths below ListBoxSideBar: this chain has
            // two InParentContext steps and the next has three. Both get Primary text, 10 units of
            // left padding, 4 units above and below, and a width cap of SideBarWidth. Only this
            // shallower style also gets left horizontal placement.
            var labelLabel = labelSkin.GetStyle(InParentContext, InParentContext, CreateChildOfUserClassContext("ListBoxSideBar"));
            this.TextFill(labelLabel, ThemeColors.Primary);
            this.Padding(labelLabel, new NMargins(10, 4, 0, 4));
            this.DefaultSemiBoldFont(labelLabel, fontSize, ENFontStyle.Regular);
            this.MaximumWidth(labelLabel, SideBarWidth);
            var labelLabelOnly = labelSkin.GetStyle(this.InParentContext, this.InParentContext, this.InParentContext, CreateChildOfUserClassContext("ListBoxSideBar"));
            this.TextFill(labelLabelOnly, ThemeColors.Primary);
            this.Padding(labelLabelOnly, new NMargins(10, 4, 0, 4));
            this.DefaultSemiBoldFont(labelLabelOnly, fontSize, ENFontStyle.Regular);
            this.MaximumWidth(labelLabelOnly, SideBarWidth);
            //Label should be placed to the left
            labelLabel.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

            //Label Selected State styles
            var labelNormalState = labelSkin.GetStyle(InParentContext, IsSelectedState, InParentContext, CreateChildOfUserClassContext("ListBoxSideBar"));
            // Selected items invert the colours to LightestGrey text on a Primary background,
            // matching the selected item fill set above.
            this.TextFill(labelNormalState, ThemeColors.LightestGrey);
            this.DefaultSemiBoldFont(labelNormalState, fontSize, ENFontStyle.Regular);
            this.Background(labelNormalState, ThemeColors.Primary);



            //Label Style in MouseOver State styles
            var labelMouseOverStateMadeByLabelOnly = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsMouseOverState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));
            // Mouse-over labels get the same inverted colours, set at two nesting depths with the
            // extra InParentContext step in the second rule.
            this.DefaultSemiBoldFont(labelMouseOverStateMadeByLabelOnly, fontSize, ENFontStyle.Regular);
            this.TextFill(labelMouseOverStateMadeByLabelOnly, ThemeColors.LightestGrey);
            this.Background(labelMouseOverStateMadeByLabelOnly, ThemeColors.Primary);

            var labelInParentMouseOverState = this.GetRule(NLabel.NLabelSchema, this.InParentContext, this.CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsMouseOverState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfUserClassContext("ListBoxSideBar"));
            this.DefaultSemiBoldFont(labelInParentMouseOverState, fontSize, ENFontStyle.Regular);
            this.TextFill(labelInParentMouseOverState, ThemeColors.LightestGrey);
            this.Background(labelInParentMouseOverState, ThemeColors.Primary);
            #endregion
        }
        #endregion

        #region Top Side Bar Theme

        /// <summary>
        /// Gives any widget tagged AutoCompleteSideBar a fixed SideBarWidth, full vertical fill, a
        /// LightestGrey background and 15 units of top padding.
        /// </summary>
        private void CreateTopSideBarTheme()
        {
            var sideBarContextRule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("AutoCompleteSideBar"));         
            this.MinimumWidth(sideBarContextRule, SideBarWidth);
            this.MaximumWidth(sideBarContextRule, SideBarWidth);
            this.Background(sideBarContextRule, ThemeColors.LightestGrey);
            sideBarContextRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill, true);
            sideBarContextRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);
            sideBarContextRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 15, 0, 0));
  
            // Horizontal margins of 15 keep the AutoCompleteContainer stack panel inside the side
            // bar, and the SideTopBar below, 15 units in from the left and right.
            var containerRule = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AutoCompleteContainer"), CreateChildOfUserClassContext("AutoCompleteSideBar"));
            containerRule.Set(NWidget.MarginsProperty, new NMargins(15, 0 ));

            var topSideBarRule = this.GetRule(NWidget.NWidgetSchema, CreateUserClassContext("SideTopBar"));
            topSideBarRule.Set(NWidget.MarginsProperty, new NMargins(15, 0));

            // Secondary buttons under SideTopBar may grow between 78 and 85 units wide.
            var topSideBarSecondaryButtonRule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, CreateChildOfUserClassContext("SideTopBar"));
            {
                topSideBarSecondaryButtonRule.Set(NBoxElement.MinWidthProperty, 78.0);
                topSideBarSecondaryButtonRule.Set(NBoxElement.MaxWidthProperty, 85.0);
            }

            // This selector adds an InParentContext step, so it reaches buttons one level deeper.
            // Besides the same width range, it holds their height between 65 and 85.
            var topSideBarSecondaryButtonHovrRule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, this.InParentContext, CreateChildOfUserClassContext("SideTopBar"));
            {
                topSideBarSecondaryButtonHovrRule.Set(NBoxElement.MinHeightProperty, 65.0, true);
                topSideBarSecondaryButtonHovrRule.Set(NBoxElement.MaxHeightProperty, 85.0, true);
                topSideBarSecondaryButtonHovrRule.Set(NBoxElement.MinWidthProperty, 78.0);
                topSideBarSecondaryButtonHovrRule.Set(NBoxElement.MaxWidthProperty, 85.0);
            }

            // This selector uses the same schema and context as the first secondary-button rule
            // and contains no pressed state. Its 65 to 85 height limits therefore apply to the
            // same buttons, alongside the repeated width range.
            var topSideBarSecondaryButtonPressedRule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, CreateChildOfUserClassContext("SideTopBar"));
            {
                topSideBarSecondaryButtonPressedRule.Set(NBoxElement.MinHeightProperty, 65.0, true);
                topSideBarSecondaryButtonPressedRule.Set(NBoxElement.MaxHeightProperty, 85.0, true);
                topSideBarSecondaryButtonPressedRule.Set(NBoxElement.MinWidthProperty, 78.0);
                topSideBarSecondaryButtonPressedRule.Set(NBoxElement.MaxWidthProperty, 85.0);
            }
        }

        #endregion

    }
}
