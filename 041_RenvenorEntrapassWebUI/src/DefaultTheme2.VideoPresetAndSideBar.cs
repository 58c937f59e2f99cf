/*
 * Defines the theme style rules for the video preset window and the video side bar, as part of the
 * DefaultTheme2 theme. Each method asks GetRule for a rule. The rule is keyed by a widget schema
 * plus a chain of user-class, child-of-type and state contexts. The method then writes sizes,
 * spacing, padding, margins and fills onto that rule. CreateVideoSideBarStyles styles the side
 * bar's root stack panel and then calls the other side bar helpers. Every helper targets
 * descendants of the same "VideoSideBar" user class.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using static Nevron.Nov.Graphics.NColor;
using Renvenor.Entrapass.Web.UI.Controls;


namespace Renvenor.Entrapass.Web.UI 
{
    public partial class DefaultTheme2 : NWindows8Theme
    {
        /// <summary>
        /// Styles the preset window's bottom panel, its buttons, the edit-command row and the
        /// preset list labels. The user-class strings used here must match the class names that the
        /// widgets are given, or none of these rules will apply.
        /// </summary>
        private void CreateVideoPresetStyles()
        {
            // The user-class context matches the bottom panel itself, and the child context
            // matches widgets placed inside it.
            var context = CreateUserClassContext("VideoPresetWindowBottomPanel");
            var childContext = CreateChildOfUserClassContext("VideoPresetWindowBottomPanel");

            // Equal minimum and maximum heights pin the bottom panel at exactly 58, whatever its
            // content measures.
            double height = 58;

            var rule = this.GetRule(NDockPanel.NDockPanelSchema, context);
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Stretch);
            rule.Set(NBoxElement.MinHeightProperty, height);
            rule.Set(NBoxElement.MaxHeightProperty, height);
            rule.Set(NDockPanel.HorizontalSpacingProperty, SystemLargeSpacing);
            // The two-value margins give SystemLargeSpacing on the left and right and half of it
            // on the top and bottom.
            this.Padding(rule, new NMargins(SystemLargeSpacing, SystemLargeSpacing / 2));

            rule = this.GetRule(NStackPanel.NStackPanelSchema, childContext);
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Stretch);
            rule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 6.0);
            
            // save preset button 
            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, childContext);
            // This rule applies to any secondary button under the bottom panel and fixes its width
            // to SystemXLargeSpacing.
            rule.Set(NBoxElement.MinWidthProperty, SystemXLargeSpacing);
            rule.Set(NBoxElement.MaxWidthProperty, SystemXLargeSpacing);

            double size = SecondaryButtonSize;
            // This longer chain matches only the secondary buttons that sit in a stack panel
            // inside the bottom panel. It pins those buttons to a SecondaryButtonSize square with
            // 2 units of padding.
            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, this.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), childContext);
            rule.Set(NBoxElement.MinWidthProperty, size, true);
            rule.Set(NBoxElement.MaxWidthProperty, size, true);
            rule.Set(NBoxElement.MinHeightProperty, size, true);
            rule.Set(NBoxElement.MaxHeightProperty, size, true);
            this.Padding(rule, new NMargins(2, 2));

            // The same 2-unit padding is repeated for the mouse-over state, and for the focused
            // state just below. This keeps the padding the same whenever those states are matched.
            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, IsMouseOverState, this.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), childContext);
            this.Padding(rule, new NMargins(2, 2));

            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, IsFocusedState, this.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), childContext);
            this.Padding(rule, new NMargins(2, 2));

            // Full-screen style buttons get a fixed square size with no padding or margins. The
            // zero values are restated for the disabled, hover and focused states.
            rule = this.GetRule(CFSButton.CFSButtonSchema, childContext);
            rule.Set(NBoxElement.MinWidthProperty, size);
            rule.Set(NBoxElement.MinHeightProperty, size);
            rule.Set(NBoxElement.MaxWidthProperty, size);
            rule.Set(NBoxElement.MaxHeightProperty, size);
            this.Padding(rule, NMargins.Zero);
            this.Margins(rule, NMargins.Zero);

            rule = this.GetRule(CFSButton.CFSButtonSchema, DisabledState, childContext);
            this.Padding(rule, NMargins.Zero);
            this.Margins(rule, NMargins.Zero);

            rule = this.GetRule(CFSButton.CFSButtonSchema, IsMouseOverState, childContext);
            this.Padding(rule, NMargins.Zero);
            this.Margins(rule, NMargins.Zero);

            rule = this.GetRule(CFSButton.CFSButtonSchema, IsFocusedState, childContext);
            this.Padding(rule, NMargins.Zero);
            this.Margins(rule, NMargins.Zero);

            // image button
            rule = this.GetRule(CImageButton.CImageButtonSchema, childContext);
            rule.Set(NBoxElement.MinHeightProperty, size);
            rule.Set(NBoxElement.MaxHeightProperty, size);
            rule.Set(NBoxElement.MinWidthProperty, size);
            rule.Set(NBoxElement.MaxWidthProperty, size);
            // Margins and padding are set directly on the properties here, rather than through the
            // Padding and Margins helpers used elsewhere.
            rule.Set(NWidget.MarginsProperty, NMargins.Zero, true);
            rule.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
          
            // edit commands panel
            rule = this.GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("VideoPresetWindowEditCommands"));
            rule.Set(NPairBox.SpacingProperty, 5.0);
            
            // Secondary buttons in the edit-command area get the same fixed square and 2-unit
            // padding as the bottom panel buttons. Their hover padding is set just below.
            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, CreateChildOfUserClassContext("VideoPresetWindowEditCommands"));
            rule.Set(NBoxElement.MinWidthProperty, size, true);
            rule.Set(NBoxElement.MinHeightProperty, size, true);
            rule.Set(NBoxElement.MaxWidthProperty, size, true);
            rule.Set(NBoxElement.MaxHeightProperty, size, true);
            this.Padding(rule, new NMargins(2, 2));
            
            rule = this.GetRule(CSecondaryButton.CSecondaryButtonSchema, IsMouseOverState, CreateChildOfUserClassContext("VideoPresetWindowEditCommands"));
            this.Padding(rule, new NMargins(2, 2));

            rule = this.GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("VideoPresetWindowEditCommandsContainer"));
            rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Stretch);
            rule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 5.0);
            // The margins are half of SystemLargeSpacing on the left and right and zero on the top
            // and bottom.
            this.Margins(rule, new NMargins(SystemLargeSpacing / 2, 0));

            // Equal minimum and maximum widths fix the text box at 300 units wide.
            rule = this.GetRule(NTextBox.NTextBoxSchema, CreateChildOfUserClassContext("VideoPresetWindowEditCommandsContainer"));
            rule.Set(NBoxElement.MaxWidthProperty, 300.0);
            rule.Set(NBoxElement.MinWidthProperty, 300.0);
            this.TextFill(rule, ThemeColors.DarkGrey);

            // video presets list box items
            rule = this.GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, InParentContext, InParentContext, CreateUserClassContext("VideoPresetWindowListBox"));
            this.Padding(rule, new NMargins(SystemLargeSpacing / 2, 0));

            // label must not change text color when mouse is over - both edit and view mode
            rule = this.GetRule(NLabel.NLabelSchema, InParentContext, InParentContext, IsMouseOverState, InParentContext, InParentContext, CreateUserClassContext("VideoPresetWindowListBox"));
            rule.Set(NBoxElement.TextFillProperty, new NColorFill(White), true);
        }

        /// <summary>
        /// Fixes the side bar to SideBarWidth, stretches it vertically and draws a right-hand
        /// divider. It then builds the rules for the widgets inside the side bar.
        /// </summary>
        private void CreateVideoSideBarStyles()
        {
            var context = CreateUserClassContext("VideoSideBar");

            var rule = this.GetRule(NStackPanel.NStackPanelSchema, context);
            // Equal minimum and maximum widths make the side bar exactly SideBarWidth wide.
            rule.Set(NBoxElement.MinWidthProperty, SideBarWidth, true);
            rule.Set(NBoxElement.MaxWidthProperty, SideBarWidth, true);
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Stretch, true);

            // Only the right side is given a color, so the divider appears only between the side
            // bar and the content to its right.
            var border = new NBorder()
            {
                RightSide = new NBorderSide(ThemeColors.LighterGrey)
            };

            rule.Set(NBoxElement.BorderProperty, border, true);
            // The four-value margins are left, top, right and bottom. This gives a 1.5 thickness
            // on the right edge only, which matches the single colored side.
            rule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 1.5, 0), true);

            CreateSideBarStyles();
            CreateEmptyContentStyles();
            CreateCameraTreeViewStyles();
        }

        /// <summary>
        /// Puts vertical spacing of half of SystemLargeSpacing around labels that sit directly in
        /// the side bar's single-visible panel.
        /// </summary>
        private void CreateEmptyContentStyles()
        {
            var rule = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            this.Margins(rule, new NMargins(0, SystemLargeSpacing / 2));
        }

        /// <summary>
        /// Styles the list box shown inside the side bar's single-visible panel. Items are light
        /// grey with primary-colored text normally, and swap to a primary background with white
        /// text when selected.
        /// </summary>
        private void CreateViewListBoxStyles()
        {
            var rule = this.GetRule(NListBox.NListBoxSchema, CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            // The list box background and its inner window background are both set, so no area
            // inside it keeps a different fill.
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
            rule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Stretch, true);
            rule.Set(NWidget.MarginsProperty, new NMargins(0,SystemLargeSpacing / 2));

            // Each list item is fixed at SystemLargeSpacing tall, gets a transparent border and is
            // capped at the side bar width.
            rule = this.GetRule(NListBoxItem.NListBoxItemSchema, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(Transparent), true);
            rule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
            rule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
            rule.Set(NBoxElement.MaxWidthProperty, SideBarWidth);
            

            rule = this.GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            // The label's left and right padding reuse the SmallFontSize value. Its top and bottom
            // padding are zero.
            this.Padding(rule, new NMargins(SmallFontSize, 0));
            rule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), true);
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);    

            rule = this.GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsSelectedState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            rule.Set(NBoxElement.TextFillProperty, new NColorFill(White), true);
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

            // A selected item keeps its primary background even while hovered.
            rule = this.GetRule(NListBoxItem.NListBoxItemSchema, IsSelectedState, IsMouseOverState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),  CreateChildOfUserClassContext("VideoSideBar"));
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

            // A label in a hovered item keeps the light grey background, so hovering does not tint
            // the text area.
            rule = this.GetRule(NLabel.NLabelSchema, InListBoxItemContext, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsMouseOverState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

            // A hovered item keeps the same light grey background as a normal item, so hovering
            // alone shows no change.
            rule = this.GetRule(NListBoxItem.NListBoxItemSchema, IsMouseOverState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), CreateChildOfTypeContext(NListBox.NListBoxSchema), CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), CreateChildOfUserClassContext("VideoSideBar"));
            rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);
        }

        /// <summary>
        /// Gives the side bar's single-visible panel the light grey background and stretches it to
        /// the full height of the side bar.
        /// </summary>
        private void CreateSideBarStyles()
        {
            var rule = this.GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, CreateChildOfUserClassContext("VideoSideBar"));
            this.Background(rule, ThemeColors.LightestGrey);
            rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Stretch, true);
        }
    }
}
