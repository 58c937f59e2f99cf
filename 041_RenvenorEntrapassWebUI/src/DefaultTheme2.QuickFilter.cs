/*
 * Styles a button carrying the quick-filter user class through rules on the theme: a fixed height
 * and primary background, a darker background on hover, and a down-triangle symbol beside spaced
 * content. Disabled buttons get dimmed label text and a dimmed symbol. Each rule is fetched by
 * schema plus context and states, then filled with property values.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Presentation;
using Nevron.Nov.Text;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Theme Methods
        
        protected virtual void CreateQuickFilterTheme()
        {
            NColor background = ThemeColors.Primary;
            NColor hightLightedBackground = ThemeColors.PrimaryDark;
            // button "bac" in context of only user class: .QuickFilterButton
            {
                NThemeRule rule = GetRule(
                    NSymbolButton.NSymbolButtonSchema,
                    CreateUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton)
                    );
                // Setting min, preferred and max height to the same SystemLargeSpacing pins the
                // button to one height whatever its content.
                rule.Set(NSymbolButton.MinHeightProperty, SystemLargeSpacing);
                rule.Set(NSymbolButton.PreferredHeightProperty, SystemLargeSpacing);
                rule.Set(NSymbolButton.MaxHeightProperty, SystemLargeSpacing);

                // background
                Background(rule, background);
            }

            // label "lab" in context of user class and disabled state
            {
                // Uses a descendant context, while the stack panel and symbol rules below use a
                // child context.
                NThemeRule rule = GetRule(NLabel.NLabelSchema,
                    CreateDescendantOfUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton),
                    DisabledState);

                TextFill(rule, ThemeColors.White70Percent);
            }

            {
                // Also requiring EnabledState means a disabled button keeps the primary background
                // under the mouse.
                NThemeRule rule = GetRule(NSymbolButton.NSymbolButtonSchema,
                    IsMouseOverState,
                    EnabledState,
                    CreateUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton));

                Background(rule, hightLightedBackground);
            }

            // stack panel "sta"
            {
                NThemingContext context = CreateChildOfUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton);
                NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema, context);
                rule.Set(NStackPanel.HorizontalSpacingProperty, 5.Px2Dip());

                // Only the right side gets the 5-pixel padding, converted to device-independent
                // units like the spacing above.
                Padding(rule, new NMargins(0, 0, 5.Px2Dip(), 0));
            }

            // symbol "sym"
            {
                NThemingContext context = CreateChildOfUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton);
                NThemeRule rule = GetRule(NSymbolBox.NSymbolBoxSchema, context);
                rule.Set(NSymbolBox.SymbolProperty, NSymbol.Create(ENSymbolShape.TriangleDown,
                    new NSize(8, 6),
                    NColor.White));
            }

            // symbol "sym" disabled
            {
                NThemingContext context = CreateChildOfUserClassContext(ThemeClasses.QuickFilter.QuickFilterButton);
                // Keeps the 8 by 6 triangle and changes only its color, matching the disabled
                // label text.
                NThemeRule rule = GetRule(NSymbolBox.NSymbolBoxSchema, context, DisabledState);
                    rule.Set(NSymbolBox.SymbolProperty, NSymbol.Create(ENSymbolShape.TriangleDown,
                    new NSize(8, 6),
                    ThemeColors.White70Percent));
            }
        }
        #endregion
    }
}
