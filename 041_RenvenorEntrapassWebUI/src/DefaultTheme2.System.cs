/*
 * Builds the system pages' theme rules for DefaultTheme2. Each method creates or reuses user class
 * states, asks GetRule for the rule that matches a widget schema plus those states or parent
 * contexts, and writes layout, spacing, fill and border values into that rule. CreateSystemTheme
 * is the entry point for the system group: it sets a few shared rules, then calls the main, list
 * and card builders in that order. CreateTabularControlTheme styles a menu, header and content
 * layout, and CreateTenantListTheme chains the tenant builders. No state is kept beyond the rules
 * stored in the theme.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Protected Methods



        /// <summary>
        /// Overridable entry point for the system styles. The rules written here cover classes
        /// shared across system pages (inverted text, action buttons, form pairs), and the three
        /// calls at the end add the page-specific groups.
        /// </summary>
        protected virtual void CreateSystemTheme()
        {
            // Widgets tagged SystemInvertColor get white text, which can be read on the dark grey
            // and primary fills set further down.
            NThemingState invertColorState = CreateUserClassState("SystemInvertColor");
            NThemeRule rootInvertColorRule = GetRule(NWidget.NWidgetSchema, invertColorState);
            TextFill(rootInvertColorRule, ThemeColors.White);

            NThemingState actionButtonState = CreateUserClassState("SystemActionButton");
            // Applies only in the normal look state, so other look states keep the base theme's
            // size. Both preferred dimensions are SystemLargeSpacing, which makes the button
            // square.
            NThemeRule rootActionButtonRule = GetRule(NWidget.NWidgetSchema, NormalLookState, actionButtonState);
            PreferredSize(rootActionButtonRule, SystemLargeSpacing, SystemLargeSpacing);

            // A more specific rule for CRoundButton with the same class adds a dark grey fill, a
            // border with radius 15 on every corner, and zero padding.
            NThemeRule roundActionButtonRule = GetRule(CRoundButton.CRoundButtonSchema, NormalLookState, actionButtonState);
            var roundActionButtonBorder = new NBorder();
            roundActionButtonBorder.SetRadiuses(15);
            Background(roundActionButtonRule, ThemeColors.DarkGrey);
            Border(roundActionButtonRule, roundActionButtonBorder);
            Padding(roundActionButtonRule, NMargins.Zero);
            
            NThemingState formState = CreateUserClassState("SystemForm");
            // Only NPairBox widgets tagged SystemForm get a spacing of 5 between their two parts.
            NThemeRule formRule = GetRule(NPairBox.NPairBoxSchema, formState);
            formRule.Set(NPairBox.SpacingProperty, 5d);

            CreateSystemMainStyles();
            CreateSystemListStyles();
            CreateSystemCardStyles();
        }

        /// <summary>
        /// Builds the page skeleton. A main container fills all space. A dark top band holds a
        /// centered logo and text block. A primary-coloured center area holds a content column that
        /// is centered at a fixed width.
        /// </summary>
        protected void CreateSystemMainStyles()
        {
            NThemingState mainContainerState = CreateUserClassState("SystemMainContainer");
            NThemeRule mainContainerRule = GetRule(NWidget.NWidgetSchema, mainContainerState);
            HorizontalPlacementFit(mainContainerRule);
            VerticalPlacementFit(mainContainerRule);

            NThemingState topContainerState = CreateUserClassState("SystemTopContainer");
            NThemeRule topContainerRule = GetRule(NWidget.NWidgetSchema, topContainerState);
            Background(topContainerRule, ThemeColors.DarkGrey);
            HorizontalPlacementFit(topContainerRule);
            VerticalPlacementFit(topContainerRule);
            // The top band's preferred height is 250 + 37 = 287, kept as a sum.
            PreferredHeight(topContainerRule, 250d + 37d);

            NThemingState logoAndTextContainerState = CreateUserClassState("SystemLogoAndTextContainer");
            NThemeRule logoAndTextContainerRule = GetRule(NWidget.NWidgetSchema, logoAndTextContainerState);
            HorizontalPlacementCenter(logoAndTextContainerRule);
            VerticalPlacementFit(logoAndTextContainerRule);
            Margins(logoAndTextContainerRule, new NMargins(0, SystemXLargeSpacing));
            TextFill(logoAndTextContainerRule, ThemeColors.White);
            logoAndTextContainerRule.Set(NStackPanel.VerticalSpacingProperty, 15d);

            // Targets any widget whose parent carries SystemLogoAndTextContainer. Each child is
            // therefore centered horizontally too, not just the container itself.
            NThemeRule roundLogoTextContainerRule = GetRule(NWidget.NWidgetSchema, InParentContext, logoAndTextContainerState);
            HorizontalPlacementCenter(roundLogoTextContainerRule);

            NThemingState centerContainerState = CreateUserClassState("SystemCenterContainer");
            NThemeRule centerContainerRule = GetRule(NWidget.NWidgetSchema, centerContainerState);
            HorizontalPlacementFit(centerContainerRule);
            VerticalPlacementFit(centerContainerRule);
            Background(centerContainerRule, new NColorFill(ThemeColors.Primary));

            // Children of the center container form a top-aligned column with preferred width
            // 1180, centered so that extra width splits evenly on both sides. The column has
            // SystemXLargeSpacing of top padding only, and 55 between stacked items.
            NThemeRule innerContainerRule = GetRule(NWidget.NWidgetSchema, InParentContext, centerContainerState);
            HorizontalPlacementCenter(innerContainerRule);
            VerticalPlacementTop(innerContainerRule);
            Padding(innerContainerRule, new NMargins(0, SystemXLargeSpacing, 0, 0));
            PreferredWidth(innerContainerRule, 1180);
            innerContainerRule.Set(NStackPanel.VerticalSpacingProperty, 55d);

            // Matched through a user class context instead of a state, and limited to NUserPanel.
            // Such a panel fills both directions and paints the primary colour.
            NThemeRule mainWindowRule = GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("SystemMainContainer"));
            mainWindowRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
            mainWindowRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            mainWindowRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));

            // PrimaryBackground is a tag that gives any widget the same primary fill as the main
            // panel.
            NThemeRule backgroundRule= GetRule(NWidget.NWidgetSchema, CreateUserClassContext("PrimaryBackground"));
            backgroundRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));

        }

        /// <summary>
        /// List page rules. A stack of list sections has SystemLargeSpacing between rows, each
        /// section holds a wrap flow panel of items, and separators sit between sections.
        /// </summary>
        protected void CreateSystemListStyles()
        {
            NThemingState listContainerState = CreateUserClassState("SystemListContainer");
            NThemeRule listContainerRule = GetRule(NStackPanel.NStackPanelSchema, listContainerState);
            listContainerRule.Set(NStackPanel.VerticalSpacingProperty, SystemLargeSpacing);

            // Wrap flow panels directly inside a list container are centered and wrap with
            // SystemMediumSpacing in both directions. Their left and right padding is
            // SmallFontSize, which ties the side inset to the small font size.
            NThemeRule INListContainerRule = GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, InParentContext, listContainerState);
            HorizontalPlacementCenter(INListContainerRule);
            INListContainerRule.Set(NWrapFlowPanel.HorizontalSpacingProperty, SystemMediumSpacing);
            INListContainerRule.Set(NWrapFlowPanel.VerticalSpacingProperty, SystemMediumSpacing);
            INListContainerRule.Set(NWrapFlowPanel.PaddingProperty, new NMargins(SmallFontSize, 0, SmallFontSize, 0));

            // AllSystemListContainer is matched on the flow panel itself rather than on its
            // parent. It uses the same side inset plus a bottom padding of 5.
            NThemeRule flowPanelRule = GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, CreateUserClassState("AllSystemListContainer"));
            flowPanelRule.Set(NWrapFlowPanel.PaddingProperty, new NMargins(SmallFontSize, 0, SmallFontSize, 5), true);

            // Separator-state widgets inside a list container get a 30% white filled border, with
            // 15 of left and bottom padding. The next two rules narrow this for separator stack
            // panels and for stack panels nested in them.
            NThemeRule separatorRule = GetRule(NWidget.NWidgetSchema, SeparatorState, InParentContext, listContainerState);
            Border(separatorRule, NBorder.CreateFilledBorder(ThemeColors.White30Percent));
            Padding(separatorRule, new NMargins(15, 0, 0, 15));

            NThemeRule stackSeparatorRule = GetRule(NStackPanel.NStackPanelSchema, SeparatorState, InParentContext, listContainerState);
            Padding(stackSeparatorRule, new NMargins(0, 0, 0, SystemXXSmallSpacing));

            // There are two InParentContext steps here. The stack panel's parent must be a
            // separator, and that separator's own parent must be a list container.
            NThemeRule inStackSeparatorRule = GetRule(NStackPanel.NStackPanelSchema, InParentContext, SeparatorState, InParentContext, listContainerState);
            Padding(inStackSeparatorRule, new NMargins(15, 0, 0, 0));
            inStackSeparatorRule.Set(NStackPanel.HorizontalSpacingProperty, SystemXXSmallSpacing);
        }

        /// <summary>
        /// Card rules. A white, centered card of preferred width 426 has a rounded border and
        /// shadow. The rules also cover inner stack panels, a full-width light grey band, a smaller
        /// card variant and the card's top header panel.
        /// </summary>
        protected void CreateSystemCardStyles()
        {
            NThemingState cardState = CreateUserClassState("SystemCard");
            NThemeRule cardRule = GetRule(NWidget.NWidgetSchema, cardState);
            Background(cardRule, ThemeColors.White);
            HorizontalPlacementCenter(cardRule);
            Margins(cardRule, new NMargins(0, 0, 0, 5));
            // The card pads only top (SystemLargeSpacing) and bottom (15); the horizontal inset
            // comes from the inner stack panel rule below.
            Padding(cardRule, new NMargins(0, SystemLargeSpacing, 0, 15));
            PreferredWidth(cardRule, 426);

            RoundedBorder(cardRule, null, 6, 5, false);
            cardRule.Set(CStackPanel.HasShadowProperty, true);
            cardRule.Set(NStackPanel.VerticalSpacingProperty, 15d);

            // Stack panels directly inside a card get SystemLargeSpacing as their horizontal inset
            // and 15 between items.
            NThemeRule innerStackPanel = GetRule(NStackPanel.NStackPanelSchema, InParentContext, cardState);
            Padding(innerStackPanel, new NMargins(SystemLargeSpacing, 0));
            innerStackPanel.Set(NStackPanel.VerticalSpacingProperty, 15d);

            // The last child stack panel of a card spaces its items horizontally by
            // SystemXSmallSpacing.
            NThemeRule innerStackPanelWithLUCPRule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, InParentContext, cardState);
            innerStackPanelWithLUCPRule.Set(NStackPanel.HorizontalSpacingProperty, SystemXSmallSpacing);

            NThemeRule cardWarningLabelRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("SystemConnectionFailedLabel"));
            DefaultSemiBoldFont(cardWarningLabelRule, NormalFontSize, ENFontStyle.Regular, false);

            // A stack panel marked SystemFullWidthPanel inside a card drops the horizontal inset,
            // so its light grey fill reaches both card edges. The next rule moves the
            // SystemLargeSpacing inset down to that panel's own children instead.
            NThemingState fullWidthPanelState = CreateUserClassState("SystemFullWidthPanel");
            NThemeRule innerStackPanelWithFWPRule = GetRule(NStackPanel.NStackPanelSchema, fullWidthPanelState, InParentContext, cardState);
            Padding(innerStackPanelWithFWPRule, NMargins.Zero);
            Background(innerStackPanelWithFWPRule, ThemeColors.LightestGrey);


            NThemeRule innerStackPanelWithFWPRule2 = GetRule(NStackPanel.NStackPanelSchema, InParentContext, fullWidthPanelState, InParentContext, cardState);
            Padding(innerStackPanelWithFWPRule2, new NMargins(SystemLargeSpacing, 15));
            innerStackPanelWithFWPRule2.Set(NDockPanel.HorizontalSpacingProperty, SystemXSmallSpacing);

            // A small card must carry both SystemSmallCard and SystemCard. It keeps every card
            // rule and only changes the width to 373 and adds a minimum height of 157.
            NThemingState smallCardState = CreateUserClassState("SystemSmallCard");
            NThemeRule smallCardRule = GetRule(NWidget.NWidgetSchema, smallCardState, cardState);
            PreferredWidth(smallCardRule, 373);
            smallCardRule.Set(NBoxElement.MinHeightProperty, 157d);

            NThemingState cardTopPanelState = CreateUserClassState("SystemCardTopPanel");
            NThemeRule cardTopPanelRule = GetRule(NWidget.NWidgetSchema, cardTopPanelState);
            cardTopPanelRule.Set(NDockPanel.HorizontalSpacingProperty, 15d);

            // The CH2Label sits two levels below the top panel, hence the two InParentContext
            // steps. Its margins are cleared and a bottom padding of 1 is set.
            NThemeRule cardTopPanelLabelRule=GetRule(CH2Label.CH2LabelSchema, InParentContext, InParentContext, cardTopPanelState);
            cardTopPanelLabelRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 0, 1), true);
            cardTopPanelLabelRule.Set(NWidget.MarginsProperty, NMargins.Zero, true);

            NThemingState cardTopLeftPanelState = CreateUserClassState("SystemCardTopLeftPanel");
            NThemeRule cardTopLeftPanelRule = GetRule(NWidget.NWidgetSchema, cardTopLeftPanelState);
            // The top left panel loses its padding and is moved down by a top margin of 3.
            cardTopLeftPanelRule.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
            cardTopLeftPanelRule.Set(NWidget.MarginsProperty, new NMargins(0, 3, 0, 0), true);
        }


        /// <summary>
        /// Labels tagged TenantQuickWindowLabel get a top margin of 5.
        /// </summary>
        private void CreateTenantListStyles()
        {
            NThemeRule searchQueryLabelRule =
                GetRule(NLabel.NLabelSchema, CreateUserClassContext("TenantQuickWindowLabel"));
            searchQueryLabelRule.Set(NLabel.MarginsProperty, new NMargins(0, 5, 0, 0));
        }

        /// <summary>
        /// Tabular layout. A container's first child is a light grey menu band and its last child
        /// is the content area. The layout also has a menu column with a minimum width of 185, a
        /// header underlined in grey, and a content panel that fills its space.
        /// </summary>
        protected virtual void CreateTabularControlTheme()
        {
            NThemeRule menuContainerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TabularControlContainer"));
            menuContainerRule.Set(NStackPanel.MarginsProperty, new NMargins(0,0,0,10));

            // One child context serves both the first-child and last-child rules. Stack panels
            // directly under TabularControlContainer are therefore told apart only by position,
            // and a middle child would get neither padding.
            NThemingContext containerContext = CreateChildOfUserClassContext("TabularControlContainer");
            NThemeRule menuContainerFirstChildRule = GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, containerContext);
            menuContainerFirstChildRule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));
            
            // The first child is padded 30 left and 15 top and bottom. The last child is padded 30
            // on both sides and 15 on top, with nothing at the bottom.
            menuContainerFirstChildRule.Set(NStackPanel.PaddingProperty, new NMargins(30,15,0,15));
            NThemeRule menuContainerLastChildRule = GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, containerContext);
            menuContainerLastChildRule.Set(NStackPanel.PaddingProperty, new NMargins(30,15,30,0));

            NThemeRule tabularContainer = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TabularMenuContainer"));
            tabularContainer.Set(NStackPanel.PaddingProperty, new NMargins(0,0,30,0));
            tabularContainer.Set(NStackPanel.MinWidthProperty,185d);
            tabularContainer.Set(NStackPanel.VerticalSpacingProperty,15d);

            NThemeRule tabularHeaderContainer = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TabularHeaderContainer"));
            tabularHeaderContainer.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            tabularHeaderContainer.Set(NStackPanel.PaddingProperty, new NMargins(15, 0, 0, 15));
            // Together with the thickness below, the grey border is drawn only along the bottom
            // edge, 1 thick.
            tabularHeaderContainer.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Grey));
            tabularHeaderContainer.Set(NStackPanel.BorderThicknessProperty, new NMargins(0,0,0,1));
            // The last single-visible panel in the header is pinned to the top right, while the
            // header itself fills the full width.
            NThemeRule tabularHeaderLastChildRule = GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, IsLastChildState, CreateChildOfUserClassContext("TabularHeaderContainer"));
            tabularHeaderLastChildRule.Set(NSingleVisiblePanel.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
            tabularHeaderLastChildRule.Set(NSingleVisiblePanel.VerticalPlacementProperty, ENVerticalPlacement.Top);

            NThemeRule tabularContentContainer =
                GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, CreateUserClassContext("TabularFormContentContainer"));
            tabularContentContainer.Set(NSingleVisiblePanel.PaddingProperty, new NMargins(SystemMediumSpacing,SystemMediumSpacing,0,0));
            tabularContentContainer.Set(NSingleVisiblePanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            tabularContentContainer.Set(NSingleVisiblePanel.VerticalPlacementProperty, ENVerticalPlacement.Fill);

            // Section buttons inside the menu column get a minimum height of 56.
            NThemeRule NCBtnRule = GetRule(CSectionButton.CSectionButtonSchema, CreateChildOfUserClassContext("TabularMenuContainer"));
            NCBtnRule.Set(NBoxElement.MinHeightProperty, 56d, true);
        }

        /// <summary>
        /// Runs the tenant list styles first, then the detail and list detail builders.
        /// </summary>
        protected virtual void CreateTenantListTheme()
        {
            CreateTenantListStyles();
            CreateTenantDetailStyles();
            CreateTenantListDetailStyles();
        }

        #endregion
    }
}
