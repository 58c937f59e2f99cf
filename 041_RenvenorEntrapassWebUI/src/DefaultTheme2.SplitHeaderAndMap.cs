/*
 * Registers theme rules for three areas: a split tab control with rounded tab headers, the map
 * view's fullscreen button, temp buttons and masked text boxes, and the map builder's side bar,
 * tree view and grey boxes. Each method gets a rule or skin style from a schema plus states and
 * user-class contexts, then sets box properties on it, usually by casting the rule to NThemeStyle.
 * CreateMapStyles runs MapViewStyles and then MapBuilderStyles, which ends by calling
 * CreateMapTreeViewWidgetStyles. The map view and map builder methods target different user
 * classes, so their relative order does not change which rule wins.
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
        /// <summary>
        /// Styles splitters tagged MainTabSplitControl and the tab headers nested in them. The
        /// splitter gets a dark grey fill, its panes white, and its thumb a dark grey 5-unit bar.
        /// Headers tagged SplitTabHeader get rounded top corners, a grey fill that turns primary
        /// when active, and white semibold labels.
        /// </summary>
        private void CreateMainTabSplitHeaderStyles()
        {
            // Matches elements that are direct children of a CSplitter; combined with the state
            // below, the pane and thumb rules reach only splitters that carry the
            // MainTabSplitControl user class.
            NThemingContext itemsControlContext = CreateChildOfTypeContext(CSplitter.CSplitterSchema);
            //Main tab split state
            NThemingState mainTabSplitControlState = CreateState(sb => sb.UserClass("MainTabSplitControl"));

            // Descendant context, so header rules apply only to headers somewhere inside a
            // MainTabSplitControl and not to SplitTabHeader elements elsewhere.
            NThemingContext tabSplitControlContext = CreateDescendantOfUserClassContext("MainTabSplitControl");

            ((NThemeStyle)GetRule(CSplitter.CSplitterSchema, mainTabSplitControlState)).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));
            ((NThemeStyle)GetRule(NSplitterPane.NSplitterPaneSchema, itemsControlContext, mainTabSplitControlState)).Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            // Applies only in the normal look state. Minimum height and width are both 5, so the
            // thumb keeps a 5-unit thickness whichever dimension the splitter lays it along.
            NThemeRule splitterRule = GetRule(NSplitterThumb.NSplitterThumbSchema, NormalLookState, itemsControlContext, mainTabSplitControlState);
            ((NThemeStyle)splitterRule).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
            ((NThemeStyle)splitterRule).Set(NBoxElement.MinHeightProperty, 5.0, true);
            ((NThemeStyle)splitterRule).Set(NBoxElement.MinWidthProperty, 5.0, true);
            //Tab Header state
            NThemingState split_tab_header_state = this.CreateState(sb => sb.UserClass("SplitTabHeader"));

            ((NThemeStyle)GetRule(NContentHolder.NContentHolderSchema, split_tab_header_state, tabSplitControlContext)).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));

            // The radius goes on the four top corner entries: each top corner is described twice,
            // once from the top edge and once from the side. The bottom entries are 0, so the
            // header has rounded top corners and a square bottom edge.
            const int roundRadius = 5;
            // The border's own fill is transparent, so the border only shapes the corners; the
            // colour comes from the background fill set on the rule below.
            var headerBorder = new NBorder
            {
                RightTopCorner = new NBorderCorner
                {
                    InnerXRadius = roundRadius,
                    OuterXRadius = roundRadius,
                    InnerYRadius = roundRadius,
                    OuterYRadius = roundRadius
                },
                TopRightCorner = new NBorderCorner
                {
                    InnerXRadius = roundRadius,
                    OuterXRadius = roundRadius,
                    InnerYRadius = roundRadius,
                    OuterYRadius = roundRadius
                },
                LeftTopCorner = new NBorderCorner
                {
                    InnerXRadius = roundRadius,
                    OuterXRadius = roundRadius,
                    InnerYRadius = roundRadius,
                    OuterYRadius = roundRadius
                },
                TopLeftCorner = new NBorderCorner
                {
                    InnerXRadius = roundRadius,
                    OuterXRadius = roundRadius,
                    InnerYRadius = roundRadius,
                    OuterYRadius = roundRadius
                },

                RightBottomCorner = new NBorderCorner
                {
                    InnerXRadius = 0,
                    OuterXRadius = 0,
                    InnerYRadius = 0,
                    OuterYRadius = 0
                },
                BottomLeftCorner = new NBorderCorner
                {
                    InnerXRadius = 0,
                    OuterXRadius = 0,
                    InnerYRadius = 0,
                    OuterYRadius = 0
                },
                LeftBottomCorner = new NBorderCorner
                {
                    InnerXRadius = 0,
                    OuterXRadius = 0,
                    InnerYRadius = 0,
                    OuterYRadius = 0
                },
                BottomRightCorner = new NBorderCorner
                {
                    InnerXRadius = 0,
                    OuterXRadius = 0,
                    InnerYRadius = 0,
                    OuterYRadius = 0
                },
                Fill = new NColorFill(NColor.Transparent)
            };
            // Base header look: grey fill, at least 36 units high, padding of 10 left and right
            // and 5 top and bottom. The ActiveState rule right after overrides only the fill,
            // switching it to the primary colour.
            NThemeRule rule = GetRule(NDockPanel.NDockPanelSchema, split_tab_header_state,
                tabSplitControlContext);
            ((NThemeStyle)rule).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Grey));
            ((NThemeStyle)rule).Set(NBoxElement.BorderProperty, headerBorder);
            ((NThemeStyle)rule).Set(NBoxElement.MinHeightProperty, 36.0);
            ((NThemeStyle)rule).Set(NBoxElement.PaddingProperty, new NMargins(10, 5, 10, 5));


            ((NThemeStyle)GetRule(NDockPanel.NDockPanelSchema, split_tab_header_state, ActiveState, tabSplitControlContext)).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));
            // Used together with tabSplitControlContext, so title panels and labels must sit
            // inside a SplitTabHeader that is itself inside a MainTabSplitControl.
            NThemingContext split_tab_headerContext = this.CreateDescendantOfUserClassContext("SplitTabHeader");
            // Stack panels tagged TabTitle inside such headers get 5 units of horizontal spacing
            // between their children.
            NThemingState tabTitleState = this.CreateState(sb => sb.UserClass("TabTitle"));
            ((NThemeStyle)GetRule(NStackPanel.NStackPanelSchema, tabTitleState, split_tab_headerContext, tabSplitControlContext)).Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 5.0);

            // Not limited to a state, so header labels stay white semibold at NormalFontSize on
            // both the grey and the active primary fill.
            NThemeRule style = GetRule(NLabel.NLabelSchema, split_tab_headerContext, tabSplitControlContext);
            TextFill(style, NColor.White, true);
            DefaultSemiBoldFont(style, NormalFontSize);
        }

        /// <summary>
        /// Entry point for all map styling: view controls first, then the builder side bar and its
        /// tree view.
        /// </summary>
        private void CreateMapStyles()
        {
            MapViewStyles();
            MapBuilderStyles();
        }

        /// <summary>
        /// Gives panels tagged MapBuilderSideBar the lightest grey background, then styles the tree
        /// view widgets.
        /// </summary>
        private void MapBuilderStyles()
        {
            NColor color = ThemeColors.LightestGrey;
            NThemeRule sideBarRule = GetRule(NUserPanel.NUserPanelSchema, this.CreateUserClassContext("MapBuilderSideBar"));
            this.Background(sideBarRule, color);
            CreateMapTreeViewWidgetStyles();
        }

        private void CreateMapTreeViewWidgetStyles()
        {
            // Tree views tagged TreeViewWidget lose their border: transparent fill and zero
            // thickness. They get 15 units of top padding and a transparent window background, so
            // whatever is behind the tree shows through.
            NThemeRule rule0 = GetRule(NTreeView.NTreeViewSchema, CreateUserClassContext("TreeViewWidget"));
            this.Border(rule0, NBorder.CreateFilledBorder(NColor.Transparent));
            this.BorderThickness(rule0, NMargins.Zero);
            this.Padding(rule0, new NMargins(0, 15, 0, 0));
            ((NThemeStyle)rule0).Set(NInnerAdorners.WindowBackgroundFillProperty,
                new NColorFill(NColor.Transparent));

            // Expander spacing: SystemLargeSpacing on the left and 5 on the right of the
            // plus/minus symbol.
            NMargins expanders_margins = new NMargins(SystemLargeSpacing, 0, 5, 0);
            // close (plus in circle) marks collapsed items and open (minus in circle) marks
            // expanded ones. Both are a SmallFontSize square in the primary colour.
            NSymbol close = NSymbol.Create(ENSymbolShape.PlusInCircle, new NSize(SmallFontSize, SmallFontSize), ThemeColors.Primary);
            NSymbol open = NSymbol.Create(ENSymbolShape.MinusInCircle, new NSize(SmallFontSize, SmallFontSize), ThemeColors.Primary);
            close.Padding = expanders_margins;
            open.Padding = expanders_margins;

            // Root items tagged TreeViewRoot get primary text and padding of SystemLargeSpacing
            // left and 7 top and bottom.
            NThemeRule rootRule = GetRule(NTreeViewItem.NTreeViewItemSchema, CreateUserClassContext("TreeViewRoot"));
            ((NThemeStyle)rootRule).Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary));
            this.Padding(rootRule, new NMargins(SystemLargeSpacing, 7, 0, 7));
            this.TextFill(rootRule, ThemeColors.Primary);

            // Expander symbols are set through the tree view item skin, per state. Each state is
            // also set combined with mouse-over, so hovering an item resolves to the same plus or
            // minus symbol.
            NThemeSkin treeViewRootItemSk = GetSkin(NTreeViewItem.NTreeViewItemSchema);

            treeViewRootItemSk.GetStyle(TreeViewCollapsedState, CreateUserClassContext("TreeViewRoot")).Set(NTreeViewItem.SymbolProperty, close);
            treeViewRootItemSk.GetStyle(TreeViewCollapsedState, IsMouseOverState, CreateUserClassContext("TreeViewRoot")).Set(NTreeViewItem.SymbolProperty, close);
            treeViewRootItemSk.GetStyle(ExpandedState, CreateUserClassContext("TreeViewRoot")).Set(NTreeViewItem.SymbolProperty, open);
            treeViewRootItemSk.GetStyle(ExpandedState, IsMouseOverState, CreateUserClassContext("TreeViewRoot")).Set(NTreeViewItem.SymbolProperty, open);

            ((NThemeStyle)GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema), IsSelectedState, CreateUserClassContext("TreeViewRoot")))
                .Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);

            // Matches a label that is a child of a disabled tree view item tagged TreeViewRoot,
            // and greys its text to light grey. The selected-state rule above follows the same
            // pattern and sets a light grey label background.
            NThemeRule rule = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema), DisabledState, CreateUserClassContext("TreeViewRoot"));
            this.TextFill(rule, ThemeColors.LightGrey);

            // These are the same symbol instances already set on the root-item styles above. Their
            // padding is changed to 0 left and 5 right before they are set on the element-item
            // styles below.
            open.Padding = new NMargins(0, 0, 5, 0);
            close.Padding = new NMargins(0, 0, 5, 0);

            // Element items tagged TreeViewElement are at least 23 units high. The -45 left and -5
            // right margins move each edge outward by that much, so an item extends past the space
            // its parent gives it.
            NThemeRule rule1 = GetRule(NTreeViewItem.NTreeViewItemSchema, CreateUserClassContext("TreeViewElement"));
            ((NThemeStyle)rule1).Set(NBoxElement.MinHeightProperty, 23.0);
            this.Margins(rule1, new NMargins(-45, 0, -5, 0));
            this.Padding(rule1, new NMargins(SystemLargeSpacing, 2.5, 10, 2.5));

            // Same skin lookup as for root items; element items get the same per-state plus/minus
            // symbols, with matching mouse-over entries.
            NThemeSkin treeViewElemItemSk = GetSkin(NTreeViewItem.NTreeViewItemSchema);
            treeViewElemItemSk.GetStyle(TreeViewCollapsedState, CreateUserClassContext("TreeViewElement")).Set(NTreeViewItem.SymbolProperty, close);
            treeViewElemItemSk.GetStyle(TreeViewCollapsedState, IsMouseOverState, CreateUserClassContext("TreeViewElement")).Set(NTreeViewItem.SymbolProperty, close);
            treeViewElemItemSk.GetStyle(ExpandedState, CreateUserClassContext("TreeViewElement")).Set(NTreeViewItem.SymbolProperty, open);
            treeViewElemItemSk.GetStyle(ExpandedState, IsMouseOverState, CreateUserClassContext("TreeViewElement")).Set(NTreeViewItem.SymbolProperty, open);

            // Labels of element items get grey text and the same 23-unit minimum height as their
            // item. Their width is capped at 170 units.
            NThemeRule elementLabelRule = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema), CreateUserClassContext("TreeViewElement"));
            ((NThemeStyle)elementLabelRule).Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey), true);
            ((NThemeStyle)elementLabelRule).Set(NBoxElement.MinHeightProperty, 23.0, true);
            ((NThemeStyle)elementLabelRule).Set(NBoxElement.MaxWidthProperty, 170.0);

            ((NThemeStyle)GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema), IsSelectedState, CreateUserClassContext("TreeViewElement")))
                .Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);

            // Disabled element labels turn light grey, matching the disabled root labels; selected
            // element labels get the light grey background, as root labels do.
            NThemeRule rule2 = GetRule(NLabel.NLabelSchema, InParentContext, CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema), DisabledState, CreateUserClassContext("TreeViewElement"));
            this.TextFill(rule2, ThemeColors.LightGrey, true);

            // Dock panels tagged GreyBox get the lightest grey fill in the normal look state;
            // labels that are direct children are centred both ways.
            NThemingContext widgetContext = CreateContext(sb => sb.UserClass("GreyBox"));
            ((NThemeStyle)GetRule(NDockPanel.NDockPanelSchema, NormalLookState, widgetContext)).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
            NThemingContext childWidgetContext = CreateChildOfUserClassContext("GreyBox");
            NThemeRule text = GetRule(NLabel.NLabelSchema, childWidgetContext);
            ((NThemeStyle)text).Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            ((NThemeStyle)text).Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
        }

        /// <summary>
        /// Padding and margins are cleared in the base, mouse-over and focused rules alike, so no
        /// state brings spacing back. Equal minimum and maximum sizes then fix the fullscreen
        /// button at 32 by 32.
        /// </summary>
        private void MapViewStyles()
        {
            NThemeRule mapFullscreenButtonRule = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, CreateUserClassContext("MapFullscreenButton"));
            NThemeRule mapFullscreenButtonRuleMouseOver = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, IsMouseOverState, CreateUserClassContext("MapFullscreenButton"));
            NThemeRule mapFullscreenButtonRuleFocused = GetRule(CImageSecondaryButton.CImageSecondaryButttonSchema, IsFocusedState, CreateUserClassContext("MapFullscreenButton"));
            this.ClearPadding(mapFullscreenButtonRule);
            this.ClearMargins(mapFullscreenButtonRule);
            this.ClearPadding(mapFullscreenButtonRuleMouseOver);
            this.ClearMargins(mapFullscreenButtonRuleMouseOver);
            this.ClearPadding(mapFullscreenButtonRuleFocused);
            this.ClearMargins(mapFullscreenButtonRuleFocused);
            ((NThemeStyle)mapFullscreenButtonRule).Set(NBoxElement.MinWidthProperty, 32.0, true);
            ((NThemeStyle)mapFullscreenButtonRule).Set(NBoxElement.MaxWidthProperty, 32.0, true);
            ((NThemeStyle)mapFullscreenButtonRule).Set(NBoxElement.MinHeightProperty, 32.0, true);
            ((NThemeStyle)mapFullscreenButtonRule).Set(NBoxElement.MaxHeightProperty, 32.0, true);
           
            // Font of size SystemXSmallSpacing, set on every masked text box rule below.
            NFont buttonsFont = this.CreateDefaultFont(SystemXSmallSpacing, ENFontStyle.Regular);

            // The same padding goes on the normal, mouse-over and disabled states, so the temp
            // button keeps its size when its state changes. Horizontal padding equals
            // SmallFontSize and vertical padding is 3.
            NThemeRule tempButRule = GetRule(CSecondaryButton.CSecondaryButtonSchema,CreateUserClassContext("MapTempButton"));
            this.Padding(tempButRule, new NMargins(SmallFontSize, 3, SmallFontSize, 3));
            tempButRule = GetRule(CSecondaryButton.CSecondaryButtonSchema,CreateUserClassContext("MapTempButton"),IsMouseOverState);
            this.Padding(tempButRule, new NMargins(SmallFontSize, 3, SmallFontSize, 3));
            tempButRule = GetRule(CSecondaryButton.CSecondaryButtonSchema,DisabledState,CreateUserClassContext("MapTempButton"));
            this.Padding(tempButRule, new NMargins(SmallFontSize, 3, SmallFontSize, 3));
            // Disabled labels under a MapTempButton use the primary colour at 30 percent.
            NThemeRule tempButLabelRule = GetRule(NLabel.NLabelSchema,DisabledState, InParentContext,InParentContext,CreateChildOfUserClassContext("MapTempButton"));
            this.TextFill(tempButLabelRule, ThemeColors.Primary30Percent, true);

            // Equal minimum and maximum heights fix masked text boxes tagged MapMaskedTextBox at
            // 24 units. They have no border thickness and no margins, and padding of 3 on every
            // side except the bottom.
            NThemeRule textboxRule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema,CreateUserClassContext("MapMaskedTextBox"));
            ((NThemeStyle)textboxRule).Set(NBoxElement.FontProperty, buttonsFont, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.MinHeightProperty, 24.0, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.MaxHeightProperty, 24.0, true);
            this.BorderThickness(textboxRule, NMargins.Zero);
            this.Margins(textboxRule, NMargins.Zero);
            this.Padding(textboxRule, new NMargins(3, 3, 3, 0));

            // The disabled rule repeats the font, height, thickness, margins and padding of the
            // base rule, so a disabled box keeps its size. Only its text (darkened grey) and
            // background (transparent) change.
            textboxRule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema, DisabledState, CreateUserClassContext("MapMaskedTextBox"));
            ((NThemeStyle)textboxRule).Set(NBoxElement.FontProperty, buttonsFont, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkenedGrey), true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.MinHeightProperty, 24.0, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.MaxHeightProperty, 24.0, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
            this.BorderThickness(textboxRule, NMargins.Zero);
            this.Margins(textboxRule, NMargins.Zero);
            this.Padding(textboxRule, new NMargins(3, 3, 3, 0));

            // Transparent border shared by the mouse-over and focused rules below.
            NBorder tboxBrd = NBorder.CreateFilledBorder(NColor.Transparent,0,0);
            // On hover the box gets the shared border with zero thickness, so its outline stays
            // invisible.
            textboxRule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema, CreateUserClassContext("MapMaskedTextBox"),InParentContext,InParentContext,IsMouseOverState);
            ((NThemeStyle)textboxRule).Set(NBoxElement.FontProperty, buttonsFont, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(textboxRule,tboxBrd);
            this.BorderThickness(textboxRule, NMargins.Zero);
            // When focused, the box gets the shared border with a thickness of 1 on the bottom
            // edge only.
            textboxRule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema, IsFocusedState, CreateUserClassContext("MapMaskedTextBox"));
            ((NThemeStyle)textboxRule).Set(NBoxElement.FontProperty, buttonsFont, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(textboxRule,tboxBrd);
            this.BorderThickness(textboxRule, new NMargins(0,0,0,1));
            // Focused plus mouse-over repeats the focused border and bottom-only thickness, so
            // hovering a focused box keeps the bottom edge instead of taking the zero-thickness
            // hover rule.
            textboxRule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema, IsFocusedState, CreateUserClassContext("MapMaskedTextBox"),InParentContext,InParentContext,IsMouseOverState);
            ((NThemeStyle)textboxRule).Set(NBoxElement.FontProperty, buttonsFont, true);
            ((NThemeStyle)textboxRule).Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(textboxRule,tboxBrd);
            this.BorderThickness(textboxRule, new NMargins(0,0,0,1));
        }

        /// <summary>
        /// Virtual hook: derived themes can override how main menu styles are built; the base
        /// version only calls CreateMainMenuStyles.
        /// </summary>
        protected virtual void CreateMainMenuTheme()
        {
            this.CreateMainMenuStyles();
        }
    }
}
