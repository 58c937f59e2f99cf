/*
 * Registers theme rules for device screens and forwards door styling to CreateDoorTheme. Each rule
 * is fetched by widget schema plus one or more contexts (user class, descendant, parent, hover or
 * focus state), and its properties are then set: placement, padding, fixed sizes, text fills,
 * borders and icon fonts. Rules only reach widgets whose user class matches the strings used here,
 * so renaming a class on either side breaks the styling silently. Several rules repeat the same
 * settings for each hover and focus combination so that every combination resolves to the same
 * font and colour.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        /// <summary>
        /// Styles the last-access panel and its message label; the panel's top padding reuses
        /// SmallFontSize as a length, so changing that font constant also moves the panel's content
        /// down.
        /// </summary>
        private void CreateDeviceComponentStyles()
        {
            NThemeRule rule = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("LastAccessPanel"));
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            rule.Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, SmallFontSize, SystemMediumSpacing, 0));

            NThemeRule rule2 = this.GetRule(CH5Label.CH5LabelSchema, CreateUserClassContext("LastAccessMessageLabel"));
            rule2.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            rule2.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
        }
        
        /// <summary>
        /// Virtual so a derived theme can replace the device styling; contexts are built once at
        /// the top and shared by the rules below.
        /// </summary>
        protected virtual void CreateDeviceTheme()
        {
            NThemingContext actionBar = this.CreateUserClassContext("DeviceActionBar");
            // Paired with InParentContext in the text box rules, this context targets text boxes
            // placed inside the action bar rather than the bar itself.
            NThemingContext actionBarDescendantContext = this.CreateDescendantOfUserClassContext("DeviceActionBar");

            NThemingContext deviceFilterBar = this.CreateUserClassContext("DeviceFilterBar");
            NThemingContext deviceFilterBarDescendantContext = this.CreateDescendantOfUserClassContext("DeviceFilterBar");

            NThemeRule actionBarRule = this.GetRule(NStackPanel.NStackPanelSchema, actionBar);
            actionBarRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            actionBarRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, SmallFontSize));
            // Equal minimum and maximum pin the action bar to exactly 50 units high whatever its
            // content.
            actionBarRule.Set(NBoxElement.MinHeightProperty, 50d);
            actionBarRule.Set(NBoxElement.MaxHeightProperty, 50d);
            base.Background(actionBarRule, ThemeColors.LighterGrey);
            base.Margins(actionBarRule, NMargins.Zero);
            
            NThemeRule rule2 = this.GetRule(NStackPanel.NStackPanelSchema, deviceFilterBar);
            rule2.Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, SystemMediumSpacing, SystemMediumSpacing, 0));
            // Sets the gap between the filter bar's children; the filter bar's bottom padding is
            // zero.
            rule2.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, SystemLargeSpacing);
            
            // The font size comes from SystemXSmallSpacing, and this single font object is shared
            // by all four text box rules so the text does not change size between states.
            NFont textBoxFont = this.CreateDefaultFont(SystemXSmallSpacing, ENFontStyle.Regular);
            
            // Base text box rule inside the action bar: fixed 24-unit height, no border thickness,
            // no margins, and small padding on every side except the bottom.
            NThemeRule rule3 = this.GetRule(NTextBox.NTextBoxSchema, InParentContext, actionBarDescendantContext);
            rule3.Set(NBoxElement.FontProperty, textBoxFont, true);
            rule3.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);

            rule3.Set(NBoxElement.MinHeightProperty, 24d);
            rule3.Set(NBoxElement.MaxHeightProperty, 24d);
            this.BorderThickness(rule3, NMargins.Zero);
            this.Margins(rule3, NMargins.Zero);
            this.Padding(rule3, new NMargins(3, 3, 3, 0));
            
            // Filled border in the primary colour; it becomes visible only where a rule also gives
            // it thickness.
            NBorder defaultTextBoxBorder = NBorder.CreateFilledBorder(ThemeColors.Primary, 0, 0);

            // The hover rule sets the border colour but no thickness, so hovering alone adds no
            // visible edge here.
            NThemeRule rule4 = this.GetRule(NTextBox.NTextBoxSchema, InParentContext, actionBarDescendantContext, IsMouseOverState);
            rule4.Set(NBoxElement.FontProperty, textBoxFont, true);
            rule4.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(rule4, defaultTextBoxBorder);
            
            // On focus, only the bottom edge gets thickness 1, which draws a primary-coloured
            // underline under the focused text box.
            NThemeRule rule5 = this.GetRule(NTextBox.NTextBoxSchema, IsFocusedState, InParentContext, actionBarDescendantContext);
            rule5.Set(NBoxElement.FontProperty, textBoxFont, true);
            rule5.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(rule5, defaultTextBoxBorder);
            this.BorderThickness(rule5, new NMargins(0, 0, 0, 1));

            // Covers focus and hover together and repeats the focused settings, so hovering over a
            // focused box keeps the underline.
            NThemeRule rule6 = this.GetRule(NTextBox.NTextBoxSchema, IsFocusedState, InParentContext, IsMouseOverState, actionBarDescendantContext);
            rule6.Set(NBoxElement.FontProperty, textBoxFont, true);
            rule6.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.Black), true);
            this.Border(rule6, defaultTextBoxBorder);
            this.BorderThickness(rule6, new NMargins(0, 0, 0, 1));

            // Icons
            NThemingContext largeStateIcon = this.CreateUserClassContext("LargeStateIcon");
            // Equal minimum and maximum fix the large state icon at 66 by 87.
            NThemeRule rule7 = this.GetRule(NImageBox.NImageBoxSchema, largeStateIcon);
            rule7.Set(NBoxElement.MinWidthProperty, 66d);
            rule7.Set(NBoxElement.MinHeightProperty, 87d);
            rule7.Set(NBoxElement.MaxWidthProperty, 66d);
            rule7.Set(NBoxElement.MaxHeightProperty, 87d);
            
            NThemingContext smallStateIcon = this.CreateUserClassContext("SmallStateIcon");
            NThemeRule rule8 = this.GetRule(NImageBox.NImageBoxSchema, smallStateIcon);
            rule8.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            rule8.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            // The small state icon is SystemMediumSpacing wide and 21.5 high, aligned to the top
            // of its slot.
            rule8.Set(NBoxElement.MinWidthProperty, SystemMediumSpacing);
            rule8.Set(NBoxElement.MinHeightProperty, 21.5);
            rule8.Set(NBoxElement.MaxWidthProperty, SystemMediumSpacing);
            rule8.Set(NBoxElement.MaxHeightProperty, 21.5);
            
            // Each state matches a user class name; the CFSLabel rules below map each one to a
            // text colour and use the same H2Size icon font.
            NThemingState disconnectedState = this.CreateState(sb => sb.UserClass("Disconnected"));
            NThemingState deactivatedState = this.CreateState(sb => sb.UserClass("Deactivated"));
            NThemingState activatedState = this.CreateState(sb => sb.UserClass("Activated"));
            NThemingState readyState = this.CreateState(sb => sb.UserClass("Ready"));
            NThemingState preAlarmState = this.CreateState(sb => sb.UserClass("PreAlarm"));
            NThemingState alarm = this.CreateState(sb => sb.UserClass("Alarm"));

            // Disconnected uses light grey, deactivated black, activated blue, ready green,
            // pre-alarm the warning colour and alarm red.
            NThemeRule rule9 = this.GetRule(CFSLabel.CFSLabelSchema, disconnectedState);
            TextFill(rule9, ThemeColors.LighterGrey, true);
            DefaultIconsFont(rule9, H2Size, ENFontStyle.Regular, false);
            
            NThemeRule rule10 = this.GetRule(CFSLabel.CFSLabelSchema, deactivatedState);
            TextFill(rule10, NColor.Black, true);
            DefaultIconsFont(rule10, H2Size, ENFontStyle.Regular, false);

            NThemeRule rule11 = this.GetRule(CFSLabel.CFSLabelSchema, activatedState);
            TextFill(rule11, ThemeColors.DefaultBlue, true);
            DefaultIconsFont(rule11, H2Size, ENFontStyle.Regular, false);

            NThemeRule rule12 = this.GetRule(CFSLabel.CFSLabelSchema, readyState);
            TextFill(rule12, ThemeColors.DefaultGreen, true);
            DefaultIconsFont(rule12, H2Size, ENFontStyle.Regular, false);

            NThemeRule rule13 = this.GetRule(CFSLabel.CFSLabelSchema, preAlarmState);
            TextFill(rule13, ThemeColors.Warning, true);
            DefaultIconsFont(rule13, H2Size, ENFontStyle.Regular, false);
            
            NThemeRule rule14 = this.GetRule(CFSLabel.CFSLabelSchema, alarm);
            TextFill(rule14, NColor.Red, true);
            DefaultIconsFont(rule14, H2Size, ENFontStyle.Regular, false);

            NThemingContext actionContainer = this.CreateUserClassContext("ActionContainer");
            // Equal minimum and maximum lock the action container to SystemMediumSpacing wide.
            NThemeRule rule15 = this.GetRule(NStackPanel.NStackPanelSchema, actionContainer);
            rule15.Set(NBoxElement.MaxWidthProperty, SystemMediumSpacing, true);
            rule15.Set(NBoxElement.MinWidthProperty, SystemMediumSpacing, true);
            
            // Images directly inside an action container are fixed at 18 units high.
            NThemeRule rule16 = this.GetRule(NImageBox.NImageBoxSchema, InParentContext, actionContainer);
            rule16.Set(NBoxElement.MaxHeightProperty, 18d);
            rule16.Set(NBoxElement.MinHeightProperty, 18d);
            
            NThemingContext actionContainerRight = this.CreateUserClassContext("ActionContainerRight");
            // The right-hand action container is SystemLargeSpacing wide; its images get the same
            // 18-unit height.
            NThemeRule rule17 = this.GetRule(NStackPanel.NStackPanelSchema, actionContainerRight);
            rule17.Set(NBoxElement.MaxWidthProperty, SystemLargeSpacing, true);
            rule17.Set(NBoxElement.MinWidthProperty, SystemLargeSpacing, true);
            
            NThemeRule rule18 = this.GetRule(NImageBox.NImageBoxSchema, InParentContext, actionContainerRight);
            rule18.Set(NBoxElement.MaxHeightProperty, 18d);
            rule18.Set(NBoxElement.MinHeightProperty, 18d);

            // Targets a TempButtonImage image box inside a CSecondaryButton: square at H2Size,
            // with a 5-unit right margin between it and what follows.
            NThemeRule rule19 = this.GetRule(CImageBoxVariable.CImageBoxVariableSchema,
                this.CreateUserClassContext("TempButtonImage"), InParentContext, this.CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema));

            rule19.Set(NBoxElement.PreferredHeightProperty, H2Size);
            rule19.Set(NBoxElement.PreferredWidthProperty, H2Size);
            rule19.Set(NWidget.MarginsProperty, new NMargins(0, 0, 5, 0));

            // The same contexts plus the mouse-over state switch the image to its Clicked state,
            // so the alternate image shows while hovered.
            NThemeRule rule20 = GetRule(CImageBoxVariable.CImageBoxVariableSchema,
                CreateUserClassContext("TempButtonImage"), InParentContext, CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), IsMouseOverState);
            rule20.Set(CImageBoxVariable.ImageStateProperty, ImageState.Clicked);
        }
            
        /// <summary>
        /// Door styling has no rules of its own here and only forwards to CreateDoorTheme.
        /// </summary>
        private void CreateDoorStyles()
        {
            CreateDoorTheme();
        }
    }
}
