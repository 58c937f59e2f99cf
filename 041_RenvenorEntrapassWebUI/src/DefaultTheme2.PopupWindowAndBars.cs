/*
 * Builds the theme rules that style popup windows and the menus and checkable menu items inside
 * them, as well as progress bars, separators, scroll bars and splitter thumbs, for a theme derived
 * from NWindows8Theme. Each method fetches a rule or skin keyed by a widget schema plus selector
 * parts, which are states such as mouse-over, disabled or checked and contexts such as "descendant
 * of a popup window". It then writes property values onto that rule or skin through helpers like
 * Background, Padding and BorderThickness. Colours come from ThemeColors and Colors, so changing
 * those palettes restyles every rule here at once.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Nevron.Nov.Grid;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
    {
        /// <summary>
        /// Styles popups and their contents. Hover, disabled and checked combinations each get
        /// their own rule, so a combined state can undo what a single-state rule sets.
        /// </summary>
        protected virtual void CreatePopupWindowStyles()
        {
            // Alias for the primary colour, used below for hover backgrounds and the check symbol.
            NColor lightBlue = ThemeColors.Primary;

            NThemeRule windowRule = GetRule(NPopupWindow.NPopupWindowSchema);
            NBorder windowBarBorder = new NBorder() { Fill = new NColorFill(ThemeColors.LightGrey) };
            windowRule.Set(NPopupWindow.BorderProperty, windowBarBorder, true);
            windowRule.Set(NPopupWindow.BorderThicknessProperty, new NMargins(1), true);
            windowRule.Set(NPopupWindow.PaddingProperty, NMargins.Zero, true);

            // Matches any element with an NPopupWindow ancestor. Scroll content inside popups gets
            // a white window background, whereas CreateScrollBarStyles sets a transparent one on
            // every NScrollContent with no context.
            NThemingContext popupWindowDescendantContext = CreateDescendantOfTypeContext(NPopupWindow.NPopupWindowSchema);
            
            NThemeRule scrollContentRule = GetRule(NScrollContent.NScrollContentSchema, new NThemeSelectorPart[] { popupWindowDescendantContext });
            BorderThickness(scrollContentRule, NMargins.Zero);
            scrollContentRule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.White), true);

            // The first child in a popup gets a primary-coloured border but zero thickness, so
            // this rule alone draws no visible edge.
            NThemeRule firstChildOfPopupWindow = GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[] { IsFirstChildState, InPopupWindowContext });
            Border(firstChildOfPopupWindow, NBorder.CreateFilledBorder(ThemeColors.Primary));
            BorderThickness(firstChildOfPopupWindow, NMargins.Zero);
            
            // A separate context of the same type; all the remaining popup-descendant rules in
            // this method use this one.
            NThemingContext popupWindowDescendantContext2 = CreateDescendantOfTypeContext(NPopupWindow.NPopupWindowSchema);
            
            // Footers inside popups are transparent with 10 px of padding converted to DIPs. An
            // COkCancel inside such a footer is aligned to the far side.
            NThemeRule footerRule = GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[] { FooterState, popupWindowDescendantContext2 });
            Background(footerRule, NColor.Transparent);
            Padding(footerRule, new NMargins(DipExtensions.Px2Dip(10)));
            GetRule(COkCancel.COkCancelSchema, new NThemeSelectorPart[] { InFooterContext, popupWindowDescendantContext2 }).Set(COkCancel.AlignmentProperty, ENRelativeAlignment.Far);
            
            // Menus in popups are flat and white; the disabled rule that follows keeps them white
            // instead of using any disabled background.
            NThemeRule rule = GetRule(NMenu.NMenuSchema, new NThemeSelectorPart[] { popupWindowDescendantContext2 });
            Background(rule, NColor.White);
            BorderThickness(rule, NMargins.Zero);
            Padding(rule, NMargins.Zero);

            rule = GetRule(NMenu.NMenuSchema, new NThemeSelectorPart[] { DisabledState, popupWindowDescendantContext2 });
            Background(rule, NColor.White);

            // Menu items in popups get 8 left, 5 top, 15 right and 5 bottom padding on white with
            // no border.
            NThemeRule emailRule = GetRule(NMenuItem.NMenuItemSchema, new NThemeSelectorPart[] { popupWindowDescendantContext2 });
            Padding(emailRule, new NMargins(8, 5, 15, 5));
            Background(emailRule, NColor.White);
            BorderThickness(emailRule, NMargins.Zero);

            emailRule = GetRule(NMenuItem.NMenuItemSchema, new NThemeSelectorPart[] { IsMouseOverState, popupWindowDescendantContext2 });

            Background(emailRule, lightBlue);
            TextFill(emailRule, Colors.Control);

            // A "HeaderLabel" CFSLabel directly inside a hovered menu item turns white to stay
            // readable on the primary hover background.
            GetRule(CFSLabel.CFSLabelSchema, new NThemeSelectorPart[] { CreateUserClassContext("HeaderLabel"),                                                                  
                                                                               CreateChildOfTypeContext(NMenuItem.NMenuItemSchema),
                                                                               IsMouseOverState})
                .Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
            
            // When the item is disabled, the label uses Primary30Percent whether hovered or not.
            // This rule and the next cover both cases, so hovering a disabled item never turns its
            // label white.
            GetRule(CFSLabel.CFSLabelSchema, new NThemeSelectorPart[] { CreateUserClassContext("HeaderLabel"),                                                                  
                                                                               CreateChildOfTypeContext(NMenuItem.NMenuItemSchema),
                                                                               IsMouseOverState,
                                                                               DisabledState})
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), true);
            
            GetRule(CFSLabel.CFSLabelSchema, new NThemeSelectorPart[] { CreateUserClassContext("HeaderLabel"),
                                                                               CreateChildOfTypeContext(NMenuItem.NMenuItemSchema),
                                                                               DisabledState })
                .Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), true);

            // Indents header labels in menu items by 10 on the left only.
            GetRule(CFSLabel.CFSLabelSchema, new NThemeSelectorPart[] { CreateUserClassContext("HeaderLabel"),
                                                                               CreateChildOfTypeContext(NMenuItem.NMenuItemSchema)
                                                                               })
                .Set(NWidget.MarginsProperty, new NMargins(10,0,0,0), true);

            // Keeps disabled menu items white; the hover rule above would otherwise apply while
            // the mouse is over them.
            emailRule = GetRule(NMenuItem.NMenuItemSchema, new NThemeSelectorPart[] { DisabledState, popupWindowDescendantContext2 });
            Background(emailRule, NColor.White);

            // Hovered checkable items in popups use the primary background with control-coloured
            // text, like plain menu items.
            NThemeRule menuItemRule = GetRule(NCheckableMenuItem.NCheckableMenuItemSchema, new NThemeSelectorPart[] { IsMouseOverState, popupWindowDescendantContext2 });
            Background(menuItemRule, lightBlue);
            BorderThickness(menuItemRule, NMargins.Zero);
            TextFill(menuItemRule, Colors.Control);

            menuItemRule = GetRule(NCheckableMenuItem.NCheckableMenuItemSchema, new NThemeSelectorPart[] { DisabledState, popupWindowDescendantContext2 });
            TextFill(menuItemRule, ThemeColors.LightGrey, true);

            // Disabled plus hover resets the background to white, so disabled checkable items show
            // no hover highlight.
            menuItemRule = GetRule(NCheckableMenuItem.NCheckableMenuItemSchema, new NThemeSelectorPart[] { IsMouseOverState, DisabledState, popupWindowDescendantContext2 });
            Background(menuItemRule, NColor.White);
            
            menuItemRule = GetRule(NCheckableMenuItem.NCheckableMenuItemSchema, new NThemeSelectorPart[] { CheckedState, popupWindowDescendantContext2 });
            DefaultFont(menuItemRule, fontStyle: ENFontStyle.Bold);

            // Checked and hovered is its own state here, so it repeats both the bold font and the
            // hover colours instead of relying on the separate checked and hover rules.
            menuItemRule = GetRule(NCheckableMenuItem.NCheckableMenuItemSchema, new NThemeSelectorPart[] { CheckedAndIsMouseOverState, popupWindowDescendantContext2 });
            Background(menuItemRule, lightBlue);
            DefaultFont(menuItemRule, fontStyle: ENFontStyle.Bold);
            TextFill(menuItemRule, Colors.Control);

            // The check symbol is the last child of a checked checkable item. It is drawn in the
            // primary colour, 6 units from the text.
            NThemeRule symbolBoxRule = GetRule(NSymbolBox.NSymbolBoxSchema, new NThemeSelectorPart[] { IsLastChildState, CreateChildOfTypeContext(NCheckableMenuItem.NCheckableMenuItemSchema), CheckedState, popupWindowDescendantContext2 });
            CheckSymbol(symbolBoxRule, NSymbolBox.SymbolProperty, lightBlue);
            Margins(symbolBoxRule, new NMargins(6, 0, 0, 0));
            Padding(symbolBoxRule, NMargins.Zero);

            // On hover the item background turns primary, so the symbol switches to the control
            // colour to stay visible.
            symbolBoxRule = GetRule(NSymbolBox.NSymbolBoxSchema, new NThemeSelectorPart[] { IsLastChildState, CreateChildOfTypeContext(NCheckableMenuItem.NCheckableMenuItemSchema), CheckedAndIsMouseOverState, popupWindowDescendantContext2 });
            CheckSymbol(symbolBoxRule, NSymbolBox.SymbolProperty, Colors.Control);
        }

        /// <summary>
        /// Runs the base progress bar styles first, then replaces the normal-look values: bar
        /// style, 34-unit height, 1-unit primary border, 2-unit padding and a transparent
        /// background, so only the outline and completed part show.
        /// </summary>
        protected override void CreateProgressBarStyles()
        {
            base.CreateProgressBarStyles();

            NThemeRule progressBarRule = GetRule(NProgressBar.NProgressBarSchema, new NThemeSelectorPart[] { NormalLookState });
            progressBarRule.Set(NProgressBar.StyleProperty, ENProgressBarStyle.Bar);
            progressBarRule.Set(NProgressBar.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary, H1Size, H1Size));
            progressBarRule.Set(NProgressBar.BorderThicknessProperty, new NMargins(1));
            progressBarRule.Set(NProgressBar.PreferredHeightProperty, 34d);
            progressBarRule.Set(NProgressBar.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            progressBarRule.Set(NProgressBar.PaddingProperty, new NMargins(2), true);

            // The completed part is filled with the primary colour and given a primary border. The
            // values are set through NProgressBar's property keys on the completed part's rule.
            NThemeRule completedPartRule = GetRule(NProgressBarCompletedPart.NProgressBarCompletedPartSchema, new NThemeSelectorPart[] { NormalLookState });
            completedPartRule.Set(NProgressBar.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
            completedPartRule.Set(NProgressBar.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary, 18, 18), true);
        }

        /// <summary>
        /// Widgets in the Separator state get a 1-unit light grey line along the bottom edge.
        /// </summary>
        protected virtual void CreateSeparatorStyles()
        {
            NThemeRule rule = GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[] { SeparatorState });
            BorderThickness(rule, new NMargins(0, 0, 0, 1));
            Border(rule, NBorder.CreateFilledBorder(ThemeColors.LightGrey));

            // SeparatorTop sets only the thickness, which moves the line to the top edge.
            rule = GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[] { SeparatorTopState });
            BorderThickness(rule, new NMargins(0, 1, 0, 0));
        }

        /// <summary>
        /// Does not call the base implementation, so only the values set here style scroll bars.
        /// Scroll content gets a transparent window background, the track is lighter grey, and the
        /// thumb is primary with a 13 by 13 preferred size.
        /// </summary>
        protected override void CreateScrollBarStyles()
        {
            NThemeRule rule = GetRule(NScrollContent.NScrollContentSchema);
            rule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.Transparent), true);

            NThemeSkin scrollBarSkin = GetSkin(NScrollBar.NScrollBarSchema);
            Background(scrollBarSkin, ThemeColors.LighterGrey);
            
            NThemeSkin scrollBarThumbSkin = GetSkin(NScrollBarThumb.NScrollBarThumbSchema);
            Background(scrollBarThumbSkin, ThemeColors.Primary);
            PreferredSize(scrollBarThumbSkin, 13, 13);

            // Mouse-over inside a scroll bar and pressed both repeat the primary colour, so the
            // thumb does not change colour on interaction.
            NThemeStyle thumbMouseOverRule = scrollBarThumbSkin.GetStyle(InScrollBarContext, IsMouseOverState);
            Background(thumbMouseOverRule, ThemeColors.Primary);

            NThemeStyle thumbIsPressedRule = scrollBarThumbSkin.GetStyle(IsPressedState);
            Background(thumbIsPressedRule, ThemeColors.Primary);

            // Range scroll bar thumbs get a thin dark border. In a horizontal bar they are 6 wide
            // with -2 vertical margins, overhanging the track by 2 on each side; the vertical case
            // mirrors this.
            NThemeSkin rangeScrollBarThumb = GetSkin(NRangeScrollBarThumb.NRangeScrollBarThumbSchema);
            ThinControlDarkBorder(rangeScrollBarThumb);

            NThemeStyle inHorizontalScrollBar = rangeScrollBarThumb.GetStyle(InHorizontalScrollBarContext);
            PreferredWidth(inHorizontalScrollBar, 6);
            Margins(inHorizontalScrollBar, new NMargins(0, -2));

            NThemeStyle inVerticalScrollBar = rangeScrollBarThumb.GetStyle(InVerticalScrollBarContext);
            PreferredHeight(inVerticalScrollBar, 6);
            Margins(inVerticalScrollBar, new NMargins(-2, 0));

            NThemeSkin shaftButtonSkin = GetSkin(NScrollBarShaftButton.NScrollBarShaftButtonSchema);

            NThemeSkin arrowButtonSkin = GetSkin(NScrollBarArrowButton.NScrollBarArrowButtonSchema);
        }

        /// <summary>
        /// Runs the base splitter styles, then gives the normal-look splitter thumb a light grey
        /// RGB(233,233,233) background.
        /// </summary>
        protected override void CreateSplitterStyles()
        {
            base.CreateSplitterStyles();

            NThemeRule rule = GetRule(NSplitterThumb.NSplitterThumbSchema, new NThemeSelectorPart[] { NormalLookState });
            Background(rule, NColor.FromRGB(233,233,233));
        }
    }
}
