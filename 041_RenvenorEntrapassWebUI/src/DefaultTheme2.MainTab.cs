/*
 * Builds the theme rules for the main tab area as part of DefaultTheme2. CreateMainTabStyles
 * styles the white tabs container and the action, switch and watchlist buttons placed on it.
 * CreateMainTabHeaderStyles styles the CTab control: its tab page headers in regular and selected
 * states, the title labels, icons and stack panels inside headers marked with the "TabHeader" user
 * class, the add-new tab button, and the split-tab button. Both methods only register rules
 * through the inherited helpers (CreateContext, CreateState, GetRule and the font and fill
 * helpers) and return nothing. Several sizes come from shared theme values such as SmallFontSize,
 * NormalFontSize, SystemMediumSpacing, H4Size and SecondaryButtonSize.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// The theme that govern Web4Q theme-specific and UI aspects.
    /// </summary>
    public partial class DefaultTheme2 : NWindows8Theme
    {
        /// <summary>
        /// Main container, regular look
        /// </summary>
        private void CreateMainTabStyles()
        {
            // Context for elements marked with the "TabsContainer" user class; the box-element
            // rule below is scoped to it.
            NThemingContext container = CreateContext(sb => sb.UserClass("TabsContainer"));

            // Corner radius in layout units, shared by the four top corner entries of the border
            // below.
            int rCorner = 5;

            // White border whose four top corner entries get an inner radius of 5 and an outer
            // radius of 0. The three listed bottom corners are set to 0 on every radius, so they
            // stay square.
            NBorder border = new NBorder()
            {
                Fill = new NColorFill(NColor.White),
                RightTopCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = 0, InnerYRadius = rCorner, OuterYRadius = 0 },
                TopRightCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = 0, InnerYRadius = rCorner, OuterYRadius = 0 },
                LeftTopCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = 0, InnerYRadius = rCorner, OuterYRadius = 0 },
                TopLeftCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = 0, InnerYRadius = rCorner, OuterYRadius = 0 },
                RightBottomCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                BottomLeftCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                LeftBottomCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
            };

            // Box elements in the TabsContainer context fill their parent both ways, get a white
            // background and no padding.
            NThemeRule widgetRule = GetRule(NBoxElement.NBoxElementSchema, container);
            widgetRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            widgetRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            widgetRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            widgetRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            widgetRule.Set(NBoxElement.BorderProperty, border);
            // The thickness margins are left, top, right, bottom, so only a 3-unit top edge of the
            // border is drawn.
            widgetRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 3, 0, 0));

            // Image boxes under an element with the "TabActionButton" user-class state are forced
            // to a square of H4Size on each side.
            NThemingState watchlistButtonState = CreateState(sb => sb.UserClass("TabActionButton"));
            NThemeRule imwatchlistRule = GetRule(NImageBox.NImageBoxSchema, InParentContext, watchlistButtonState);
            imwatchlistRule.Set(NBoxElement.PreferredHeightProperty, H4Size);
            imwatchlistRule.Set(NBoxElement.PreferredWidthProperty, H4Size);

            // Image boxes under "TabSwitchButton" elements get a square of SystemMediumSpacing,
            // which is smaller than the action-button icons.
            NThemeRule imcswitchrule = GetRule(NImageBox.NImageBoxSchema, InParentContext, CreateUserClassContext("TabSwitchButton"));
            imcswitchrule.Set(NBoxElement.PreferredHeightProperty, SystemMediumSpacing);
            imcswitchrule.Set(NBoxElement.PreferredWidthProperty, SystemMediumSpacing);

            // Switch buttons get a preferred width of 40 and a 2-unit top margin.
            NThemeRule switchButtonRule = GetRule(CLabelImageButton.CLabelImageButtonSchema, CreateUserClassContext("TabSwitchButton"));
            switchButtonRule.Set(NWidget.MarginsProperty, new NMargins(0, 2, 0, 0));
            switchButtonRule.Set(NBoxElement.PreferredWidthProperty, 40d);
            // The same 2-unit top margin is repeated for the mouse-over and disabled states, so
            // the button does not shift when it changes state.
            GetRule(CLabelImageButton.CLabelImageButtonSchema, IsMouseOverState, CreateUserClassContext("TabSwitchButton")).Set(NWidget.MarginsProperty, new NMargins(0, 2, 0, 0));
            GetRule(CLabelImageButton.CLabelImageButtonSchema, DisabledState, CreateUserClassContext("TabSwitchButton")).Set(NWidget.MarginsProperty, new NMargins(0, 2, 0, 0));

            // Watchlist button panels are 40 wide. A left margin of -10 pulls them toward the
            // previous element, and a right margin of 3 separates them from the next one.
            NThemeRule watchlistButtonRule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("TabWatchlistButton"));
            watchlistButtonRule.Set(NBoxElement.PreferredWidthProperty, 40d);
            watchlistButtonRule.Set(NWidget.MarginsProperty, new NMargins(-10, 0, 3, 0), true);

            CreateChildOfTypeContext(Renvenor.Entrapass.Web.UI.Controls.CIconButton.CIconButtonSchema);

            // Stack panels marked "TabActionButtonContainer" space their children horizontally by
            // SmallFontSize.
            NThemingState pageHeaderContainerState = CreateState(sb => sb.UserClass("TabActionButtonContainer"));
            GetRule(NStackPanel.NStackPanelSchema, pageHeaderContainerState).Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);
        }

        /// <summary>
        /// Registers the CTab header look. The selected-state header rule differs from the regular
        /// one only in fill, margin and padding, so both must be kept in step when sizes change.
        /// </summary>
        private void CreateMainTabHeaderStyles()
        {
            // regular look for a main tab
            NThemingContext tabsContainerRegularContext = CreateContext(sb => sb.Type(Renvenor.Entrapass.Web.UI.Controls.CTab.CTabSchema));

            // The CTab itself gets no padding or margins and a border filled with the primary
            // colour, 1 unit thick on the top edge only.
            NThemeRule tabsRule = GetRule(Renvenor.Entrapass.Web.UI.Controls.CTab.CTabSchema, tabsContainerRegularContext);
            tabsRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            tabsRule.Set(NWidget.MarginsProperty, NMargins.Zero);
            tabsRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary));
            tabsRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 1, 0, 0));

            // Context for elements that are children of a CTab; the header, add-new button and
            // hover rules below are scoped to it.
            NThemingContext regularModeTabsContainer = CreateChildOfTypeContext(Renvenor.Entrapass.Web.UI.Controls.CTab.CTabSchema);

            int rCorner = 5;
            // Unlike the container border, all four top corner entries here use radius 5 both
            // inside and outside, and all four bottom corners are square. The transparent fill
            // lets the background fill set by each rule show through.
            NBorder border = new NBorder()
            {
                RightTopCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = rCorner, InnerYRadius = rCorner, OuterYRadius = rCorner },
                TopRightCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = rCorner, InnerYRadius = rCorner, OuterYRadius = rCorner },
                LeftTopCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = rCorner, InnerYRadius = rCorner, OuterYRadius = rCorner },
                TopLeftCorner = new NBorderCorner() { InnerXRadius = rCorner, OuterXRadius = rCorner, InnerYRadius = rCorner, OuterYRadius = rCorner },
                RightBottomCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                BottomLeftCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                LeftBottomCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                BottomRightCorner = new NBorderCorner() { InnerXRadius = 0, OuterXRadius = 0, InnerYRadius = 0, OuterYRadius = 0 },
                Fill = new NColorFill(NColor.Transparent)
            };

            // tab
            double tabHeaderHeight = 35;
            // Regular headers sit 4 units from the previous header, with no bottom offset.
            NMargins baseTabHeaderMargin = new NMargins(4, 0, 0, 0);
            // Selected headers have a bottom margin of -1. That equals the 1-unit top border
            // thickness of the CTab, so the selected header reaches one unit lower than regular
            // ones.
            NMargins selectedTabHeaderMargin = new NMargins(4, 0, 0, -1);
            NThemingContext tabsTabPageContext = CreateContext(sb => sb.Type(NTabPage.NTabPageSchema));
            // Rule for tab page headers reached through the tab page and CTab contexts, with
            // InParentContext between each step.
            NThemeRule tabHeaderRule = GetRule(NTabPageHeader.NTabPageHeaderSchema, InParentContext, tabsTabPageContext, InParentContext, regularModeTabsContainer);
            tabHeaderRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
            // Min, exact and max height are all 35, so the header height is fixed and does not
            // change with its content.
            tabHeaderRule.Set(NBoxElement.MinHeightProperty, tabHeaderHeight);

            tabHeaderRule.Set(NBoxElement.HeightProperty, tabHeaderHeight);
            tabHeaderRule.Set(NBoxElement.MaxHeightProperty, tabHeaderHeight);
            tabHeaderRule.Set(NBoxElement.BorderProperty, border, true);
            tabHeaderRule.Set(NWidget.MarginsProperty, baseTabHeaderMargin, true);
            // Regular padding is 15 left and right, 8 top and 6 bottom.
            tabHeaderRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 8, 15, 6), true);

            // Same selector as the regular header rule, plus IsSelectedState, so only the selected
            // header gets the primary fill.
            NThemeRule selectedTabHeaderRule = GetRule(NTabPageHeader.NTabPageHeaderSchema, InParentContext, IsSelectedState, tabsTabPageContext, InParentContext, regularModeTabsContainer);
            selectedTabHeaderRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
            selectedTabHeaderRule.Set(NWidget.MarginsProperty, selectedTabHeaderMargin, true);
            // Bottom padding is 7 instead of 6: one unit more, matching the extra unit gained from
            // the -1 bottom margin.
            selectedTabHeaderRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 8, 15, 7), true);

            // main content
            NThemingContext tabHeaderContentContainerContext = CreateChildOfUserClassContext("TabHeader");

            // primary tab title
            NThemingState tabHeaderTitleContainerState = CreateState(sb => sb.UserClass("TabTitle"));
            // Stack panels in the "TabTitle" state inside a "TabHeader" space their children by
            // SmallFontSize. The next rule adds one InParentContext step and uses a spacing of 5
            // instead.
            GetRule(NStackPanel.NStackPanelSchema, tabHeaderTitleContainerState, tabHeaderContentContainerContext).Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);

            GetRule(NStackPanel.NStackPanelSchema, InParentContext, tabHeaderTitleContainerState, tabHeaderContentContainerContext).Set(NStackPanel.HorizontalSpacingProperty, 5d);

            // Labels two parent steps below a "TabHeader" get white semi-bold text at
            // NormalFontSize. The two rules that follow repeat this at three and four steps, so
            // labels at each of these depths look the same.
            NThemeRule tabHeaderTitleRule = GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, CreateChildOfUserClassContext("TabHeader"));
            TextFill(tabHeaderTitleRule, NColor.White);
            DefaultSemiBoldFont(tabHeaderTitleRule, NormalFontSize);

            tabHeaderTitleRule = GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, InParentContext, CreateChildOfUserClassContext("TabHeader"));
            TextFill(tabHeaderTitleRule, NColor.White);
            DefaultSemiBoldFont(tabHeaderTitleRule, NormalFontSize);

            tabHeaderTitleRule = GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, InParentContext, InParentContext, CreateChildOfUserClassContext("TabHeader"));
            TextFill(tabHeaderTitleRule, NColor.White);
            DefaultSemiBoldFont(tabHeaderTitleRule, NormalFontSize);

            // Stack panels two steps below a "TabHeader" use a horizontal spacing of 6.
            NThemeRule tabHeaderTitleStackPanelRule = GetRule(NStackPanel.NStackPanelSchema, InParentContext, InParentContext, CreateChildOfUserClassContext("TabHeader"));
            tabHeaderTitleStackPanelRule.Set(NStackPanel.HorizontalSpacingProperty, 6.0);

            // primary icon
            NThemeRule tabHeaderImageRule = GetRule(NContentHolder.NContentHolderSchema, InParentContext, InParentContext, InParentContext, CreateChildOfUserClassContext("TabHeader"));
            tabHeaderImageRule.Set(NBoxElement.PreferredWidthProperty, SecondaryButtonSize, true);
            tabHeaderImageRule.Set(NBoxElement.PreferredHeightProperty, SecondaryButtonSize, true);
            tabHeaderImageRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            tabHeaderImageRule.Set(NWidget.MarginsProperty, NMargins.Zero);
            tabHeaderImageRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            tabHeaderImageRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);

            // small tab title
            NThemeRule tabHeaderTitleImageRule = GetRule(NContentHolder.NContentHolderSchema, CreateUserClassContext("TabTitleImage"));
            // Small title images are SystemMediumSpacing plus 6 units on each side.
            tabHeaderTitleImageRule.Set(NBoxElement.PreferredWidthProperty, SystemMediumSpacing + 6, true);
            tabHeaderTitleImageRule.Set(NBoxElement.PreferredHeightProperty, SystemMediumSpacing + 6, true);
            tabHeaderTitleImageRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 2.0));

            // The add-new button is 7 units wider than the header height, so 35 + 7 = 42 wide and
            // 35 high. Its min and max values are equal, which fixes it at 42 by 35.
            double addNewTabButtonWidth = tabHeaderHeight + 7;
            // add-new tab button 
            double addNewTabButtonHeigtht = tabHeaderHeight;
            NThemingState iswatchlistermodeState = CreateState(sb => sb.UserClass("TabAddNewButton"));
            // The add-new button in its normal look reuses the header corner border and the
            // primary fill, with a 4-unit left margin like the headers.
            NThemeRule tabAddNewButtonRule = GetRule(NButton.NButtonSchema, NormalLookState, iswatchlistermodeState, InParentContext, regularModeTabsContainer);
            tabAddNewButtonRule.Set(NBoxElement.BorderProperty, border, true);
            tabAddNewButtonRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 3, 0, 0));
            tabAddNewButtonRule.Set(NWidget.MarginsProperty, new NMargins(4, 0, 0, 0));
            tabAddNewButtonRule.Set(NBoxElement.MinWidthProperty, addNewTabButtonWidth, true);
            tabAddNewButtonRule.Set(NBoxElement.MaxWidthProperty, addNewTabButtonWidth, true);
            tabAddNewButtonRule.Set(NBoxElement.MinHeightProperty, addNewTabButtonHeigtht, true);
            tabAddNewButtonRule.Set(NBoxElement.MaxHeightProperty, addNewTabButtonHeigtht, true);
            tabAddNewButtonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

            // CFSLabel icons inside the add-new button use the icon font at SystemMediumSpacing
            // size.
            NThemeRule tabAddNewButtonIconRule = GetRule(Renvenor.Entrapass.Web.UI.Controls.CFSLabel.CFSLabelSchema, CreateDescendantOfTypeContext(NButton.NButtonSchema), NormalLookState, iswatchlistermodeState, InParentContext, regularModeTabsContainer);
            DefaultIconsFont(tabAddNewButtonIconRule, SystemMediumSpacing);

            // The mouse-over state sets the same primary fill as the normal look, so the button
            // keeps its colour on hover.
            GetRule(NButton.NButtonSchema, IsMouseOverState, iswatchlistermodeState, InParentContext, regularModeTabsContainer).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));

            // split tabs button
            NThemeRule splitTabsButtonRule = GetRule(NWidget.NWidgetSchema, CreateUserClassContext("SplitTabButton"));
            splitTabsButtonRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 7, 0, 0));
            splitTabsButtonRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, -6, 0));
            // Stack panels marked "SecondTabTitle" are indented from the left by SmallFontSize.
            GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("SecondTabTitle")).Set(NWidget.MarginsProperty, new NMargins(SmallFontSize, 0, 0, 0));

        }
    }
}
