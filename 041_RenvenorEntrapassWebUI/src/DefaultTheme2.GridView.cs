/*
 * Registers the grid view and card view styles for a theme built on the Nevron Windows 8 theme.
 * Each method first builds theming contexts that match elements by user class, by parent or by
 * state, and then asks GetRule for the rule matching a schema under those contexts. It then sets
 * property values on that rule. Rules that add a state or an extra class are set after their base
 * rule and only change what differs from it. Neither method returns anything; its only effect is
 * the rules it leaves in the theme.
 */
namespace Renvenor.Entrapass.Web.UI
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Controls;

    public partial class DefaultTheme2 : NWindows8Theme
    {
        /// <summary>Adds GridView theme styles.</summary>
        private void GridViewStyles()
        {
            // The grid panel and each item panel are matched by their own user class, while
            // cardItemPanelContext matches elements whose parent carries the item panel class.
            NThemingContext gridViewContext = this.CreateUserClassContext("GridView.DeviceGridView");
            NThemingContext deviceItemPanelContext = this.CreateUserClassContext("GridView.DeviceItemPanel");
            NThemingContext cardItemPanelContext = this.CreateChildOfUserClassContext("GridView.DeviceItemPanel");

            // Device gridview
            var gridViewRule = this
                    .GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, gridViewContext);

            // SmallFontSize serves here as a spacing length, so the gap between items grows or
            // shrinks with that font size.
            gridViewRule.Set(NWrapFlowPanel.HorizontalSpacingProperty, SmallFontSize, true);
            gridViewRule.Set(NWrapFlowPanel.VerticalSpacingProperty, SmallFontSize, true);
            gridViewRule.Set(NWrapFlowPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            gridViewRule.Set(NWrapFlowPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            // The padding around the whole grid is SystemMediumSpacing on all four sides.
            gridViewRule.Set(NWrapFlowPanel.PaddingProperty, new NMargins(SystemMediumSpacing));

            // Device Report gridview
            var gridViewReportRule = this
                    .GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, gridViewContext, CreateUserClassContext("GridView.ChooseReportGridView"));
            // This rule adds the report grid class on top of the device grid context and sets only
            // the two spacings, so the report grid keeps the placement and padding given above.
            gridViewReportRule.Set(NWrapFlowPanel.HorizontalSpacingProperty, SystemLargeSpacing, true);
            gridViewReportRule.Set(NWrapFlowPanel.VerticalSpacingProperty, 5d, true);

            // Device item panel
            var gradient = new NLinearGradientFill() { GradientStops = new NGradientStopCollection() };
            // The stops start the grey at 96% of the gradient and fade to transparent by 99%, so
            // only a narrow band near the end of the fill is coloured.
            gradient.GradientStops.Add(new NGradientStop(0.96f, ThemeColors.LighterGrey));
            gradient.GradientStops.Add(new NGradientStop(0.99f, NColor.Transparent));

            var itemPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, deviceItemPanelContext);

            //Device item panel items grow to fill horizontal and vertical. This rule adds 
            //spacing so the items start a new row on small screens (not enough space for item)
            itemPanelRule.Set(NWrapFlowPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            itemPanelRule.Set(NWrapFlowPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
            itemPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            // Each minimum equals its maximum, which pins every item panel to 228 by 187 however
            // much room the wrap panel offers.
            itemPanelRule.Set(NBoxElement.MaxHeightProperty, 187d);
            itemPanelRule.Set(NBoxElement.MinHeightProperty, 187d);
            itemPanelRule.Set(NBoxElement.MaxWidthProperty, 228d);
            itemPanelRule.Set(NBoxElement.MinWidthProperty, 228d);
            itemPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 15, 15, 5));
            // The gradient is used as the border fill and the outer stroke is light grey.
            itemPanelRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(gradient, new NStroke(ThemeColors.LightGrey), new NStroke(1, NColor.Transparent), 8, 8));
            // The thickness is 0 on the left and top, 1 on the right and 9 on the bottom, so the
            // gradient border shows as a thick lower edge.
            itemPanelRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 1, 9));

            // Stack panels directly inside an item panel fill the item's height.
            this.GetRule(NStackPanel.NStackPanelSchema, cardItemPanelContext)
                .Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);

            // InParentContext moves the match one level further down, to stack panels inside those
            // children. They stack their content from the top with a 15 unit gap and no padding.
            var innerStackPanelRule = this
                 .GetRule(NStackPanel.NStackPanelSchema, InParentContext, cardItemPanelContext);
            innerStackPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            innerStackPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            innerStackPanelRule.Set(NStackPanel.VerticalSpacingProperty, 15d);
            innerStackPanelRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);

            var statusIconsContext = CreateUserClassContext("GridView.DeviceStatusIcons");

            // The status icon panel is matched by its own class and must sit inside the nested
            // card structure above. Min, preferred and max are all set to 50 by 87 to fix its
            // size.
            var statusIconPanelRule = this
                .GetRule(NWrapFlowPanel.NWrapFlowPanelSchema, statusIconsContext, InParentContext, cardItemPanelContext);

            statusIconPanelRule.Set(NWrapFlowPanel.HorizontalSpacingProperty, SmallFontSize);
            statusIconPanelRule.Set(NWrapFlowPanel.VerticalSpacingProperty, SmallFontSize);
            statusIconPanelRule.Set(NBoxElement.MinWidthProperty, 50d, true);
            statusIconPanelRule.Set(NBoxElement.MinHeightProperty, 87d, true);
            statusIconPanelRule.Set(NBoxElement.PreferredWidthProperty, 50d, true);
            statusIconPanelRule.Set(NBoxElement.PreferredHeightProperty, 87d, true);
            statusIconPanelRule.Set(NBoxElement.MaxWidthProperty, 50d, true);
            statusIconPanelRule.Set(NBoxElement.MaxHeightProperty, 87d, true);

            var descriptionRule = this.GetRule(NLabel.NLabelSchema, CreateUserClassContext("GridView.DeviceDescription"));
            // The 80 unit height is set once without a state. The two rules after it only switch
            // the font between small and normal size when the label is in SmallFontState or
            // NormalFontState.
            PreferredHeight(descriptionRule, 80);
            descriptionRule = this.GetRule(NLabel.NLabelSchema, CreateUserClassContext("GridView.DeviceDescription"), SmallFontState);
            DefaultFont(descriptionRule, SmallFontSize, ENFontStyle.Regular, true);
            descriptionRule = this.GetRule(NLabel.NLabelSchema, CreateUserClassContext("GridView.DeviceDescription"), NormalFontState);
            DefaultFont(descriptionRule, NormalFontSize, ENFontStyle.Regular, true);

            // Device item panel states
            var activeContext = this.CreateUserClassContext("Active");

            // The grid view marks the selected item with a user class named "Active" combined with
            // the item panel context. The card view uses ActiveState instead. The border gets a
            // new fill built from gradient and a 2 unit primary-colour stroke.
            this.GetRule(NStackPanel.NStackPanelSchema, activeContext, deviceItemPanelContext)
                .Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(new NLinearGradientFill(gradient), new NStroke(2, ThemeColors.Primary), new NStroke(1, NColor.Transparent), 8, 8));

            //Table styles
            var tableWithBorderContext = CreateChildOfUserClassContext("GridView.TableWithBorder");
            // The four rules cover body cells three parent levels below a bordered table, the
            // first cell of each body row, header cells, and the first header cell.
            NThemeRule cellRule = GetRule(Controls.CTableCell.CTableCellSchema, InParentContext, InParentContext, InParentContext, tableWithBorderContext);
            NThemeRule firstItemInBody = GetRule(Controls.CTableCell.CTableCellSchema, IsFirstChildState, InParentContext, InParentContext, InParentContext, tableWithBorderContext);
            NThemeRule headerItemRule = GetRule(Controls.CTableCell.CTableCellSchema, InParentContext, CreateChildOfTypeContext(Controls.CTableHeader.CTableHeaderSchema), tableWithBorderContext);
            NThemeRule firstHeaderItemRule = GetRule(Controls.CTableCell.CTableCellSchema, IsFirstChildState, InParentContext, CreateChildOfTypeContext(Controls.CTableHeader.CTableHeaderSchema), tableWithBorderContext);
            // All four cell kinds share one grey border object. Only the thickness below tells
            // them apart.
            NBorder border = new NBorder() { Fill = new NColorFill(new NColor(183, 183, 183)) };

            Border(cellRule, border);
            Border(firstItemInBody, border);
            Border(headerItemRule, border);
            Border(firstHeaderItemRule, border);

            // Border. The only way to combine styling borders is to inherit the style for the border and then set
            // the border thickness to the border. The only downside if this is that it, it apparently doesn't matter which 
            // of the inherited elements is updated all overrides.
            BorderThickness(cellRule, new NMargins(0, 0, 1, 1));
            // Each cell draws only its right and bottom edges. First cells add a left edge, header
            // cells add a top edge, and the first header cell draws all four sides. In a 2 by 2
            // table, every inner line is therefore drawn once and the outer frame is exactly 1
            // unit wide.
            BorderThickness(firstItemInBody, new NMargins(1, 0, 1, 1));
            BorderThickness(headerItemRule, new NMargins(0, 1, 1, 1));
            BorderThickness(firstHeaderItemRule, new NMargins(1));
        }

        /// <summary>Adds CardView theme styles.</summary>
        private void CardViewStyles()
        {
            var gradient = new NLinearGradientFill() { GradientStops = new NGradientStopCollection() };
            // These stops begin the grey at 90% instead of the grid item's 96%, so the band
            // painted on the card border is wider.
            gradient.GradientStops.Add(new NGradientStop(0.90f, ThemeColors.LighterGrey));
            gradient.GradientStops.Add(new NGradientStop(0.99f, NColor.Transparent));

            NThemingContext cardItemPanelContext = this.CreateUserClassContext("CardHolderItemPanel");

            var itemPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, cardItemPanelContext);

            // Card item panel items have a fixed width. This rule allows them to be 
            // snaped to the top left corner instead of being in the center group and 
            // spanning the available space.
            itemPanelRule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            itemPanelRule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Top);
            itemPanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.White));
            // Cards get a preferred width of 290 and a minimum height of 135. Unlike the grid
            // items they are not pinned, so a card can grow taller with its content.
            itemPanelRule.Set(NBoxElement.PreferredWidthProperty, 290d);
            itemPanelRule.Set(NBoxElement.MinHeightProperty, 135d);
            itemPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(15, SmallFontSize, 15, SmallFontSize));
            itemPanelRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(gradient, new NStroke(ThemeColors.LightGrey), new NStroke(1, NColor.Transparent), 8, 8));
            // The border and thickness repeat the grid item look of 1 on the right and 9 on the
            // bottom.
            itemPanelRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 1, 9));

            var itemPanelActiveRule = this.GetRule(NStackPanel.NStackPanelSchema, ActiveState, cardItemPanelContext);
            itemPanelActiveRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(new NLinearGradientFill(gradient), new NStroke(2, ThemeColors.Primary), new NStroke(1, NColor.Transparent), 8, 8));
            // An active card keeps the same border shape but uses a 2 unit primary stroke, and its
            // bottom padding becomes 9 in place of SmallFontSize.
            itemPanelActiveRule.Set(NBoxElement.PaddingProperty, new NMargins(15, SmallFontSize, 15, 9));

            var userInfoPanelChildContext = CreateChildOfUserClassContext("UserInfoPanel");
            var userLabelRule = this
                 .GetRule(NLabel.NLabelSchema, InParentContext, userInfoPanelChildContext);
            // Labels one level inside the user info panel lose their margins, padding and minimum
            // height and use the H5 font size, which keeps the stacked name lines tight.
            userLabelRule.Set(NWidget.MarginsProperty, NMargins.Zero, true);
            userLabelRule.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
            userLabelRule.Set(NBoxElement.MinHeightProperty, 0d, true);
            userLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left, true);
            userLabelRule.Set(NBoxElement.FontProperty, this.CreateDefaultFont(H5Size, ENFontStyle.Regular), true);

            var userH5LabelRule = this.GetRule(Controls.CH5Label.CH5LabelSchema, userInfoPanelChildContext);
            userH5LabelRule.Set(NWidget.MarginsProperty, NMargins.Zero);
            userH5LabelRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);

            var userInfoPanelContext = CreateUserClassContext("UserInfoPanel");
            var userInfoPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, userInfoPanelContext);
            // The info panel is capped at 226 wide and indented from the picture by SmallFontSize.
            // Its vertical spacing is 0 and it is centred vertically beside the picture.
            userInfoPanelRule.Set(NBoxElement.MaxWidthProperty, 226d);
            userInfoPanelRule.Set(NWidget.MarginsProperty, new NMargins(SmallFontSize, 0, 0, 0));
            userInfoPanelRule.Set(NStackPanel.VerticalSpacingProperty, 0d);
            userInfoPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

            var userProfilPanelContrext = CreateUserClassContext("UserProfilPanel");
            var userProfilRuleSmall = this.GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, userProfilPanelContrext);
            NBorder profilBorder = new NBorder() { Fill = new NColorFill(NColor.Black) };
            // A radius of 27 is half of the 54 minimum width and height, which turns the
            // black-filled border into a circle.
            profilBorder.SetRadiuses(27);
            userProfilRuleSmall.Set(NBoxElement.BorderProperty, profilBorder);
            userProfilRuleSmall.Set(NBoxElement.MinWidthProperty, 54d);
            userProfilRuleSmall.Set(NBoxElement.MinHeightProperty, 54d);
            userProfilRuleSmall.Set(NBoxElement.MaxWidthProperty, 54d);
            userProfilRuleSmall.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
            userProfilRuleSmall.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

            var uesProfilSmallContext = CreateUserClassContext("GridView.Small");
            var userProfileSmallRule = this.GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, userProfilPanelContrext, uesProfilSmallContext);
            // The small variant adds the "GridView.Small" class and fixes the picture panel at 45
            // by 45.
            this.MaximumWidth(userProfileSmallRule, 45);
            this.MaximumHeight(userProfileSmallRule, 45);
            this.MinimumWidth(userProfileSmallRule, 45);
            this.MinimumHeight(userProfileSmallRule, 45);

            var uesProfilLargeContext = CreateUserClassContext("GridView.Big");
            var userProfileLargeRule = this.GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, userProfilPanelContrext, uesProfilLargeContext);
            profilBorder = (NBorder)profilBorder.DeepClone();//Clone border to not modify the original border
            // 52.5 is half of 105, so the large variant's border is also a full circle.
            profilBorder.SetRadiuses(52.5);
            userProfileLargeRule.Set(NBoxElement.BorderProperty, profilBorder);
            this.MaximumWidth(userProfileLargeRule, 105);
            this.MaximumHeight(userProfileLargeRule, 105);
            this.MinimumWidth(userProfileLargeRule, 105);
            this.MinimumHeight(userProfileLargeRule, 105);

            // Remove element default label style in order to use our theme
            var userProfilePanelLabelRule = this.GetRule(NWidget.NWidgetSchema, this.CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema), userProfilPanelContrext);
            // By this point profilBorder refers to the 52.5 radius copy, so the widget inside any
            // profile panel gets a clone of the large border.
            userProfilePanelLabelRule.Set(NBoxElement.BorderProperty, profilBorder.DeepClone());

            var userNoImageContext = CreateUserClassContext("UserNoProfilPanel");
            var userNoImageRule = this.GetRule(NWidget.NWidgetSchema, userNoImageContext);
            // When there is no picture, the panel is filled with the darkest grey.
            this.Background(userNoImageRule, ThemeColors.DarkestGrey);

            var userNoImageChildContext = CreateChildOfUserClassContext("UserNoProfilPanel");
            var userNoImageLabelRule = this.GetRule(NLabel.NLabelSchema, userNoImageChildContext);
            // Labels inside the no-picture panel are centred horizontally and fill the height.
            userNoImageLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
            userNoImageLabelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit, true);

            var viewModePanelContext = CreateChildOfUserClassContext("ViewModePanel");
            // Buttons inside the view mode panel that are in ActiveState use the dark primary fill
            // and show their NormalHover image.
            var viewModePanelRule = this.GetRule(NButton.NButtonSchema, ActiveState, viewModePanelContext);
            viewModePanelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);
            viewModePanelRule.Set(Controls.CImageButton.ImageStateProperty, ImageState.NormalHover);

            // The same values are repeated for the case where the pointer is over an active
            // button, so hovering does not change its fill or image.
            var viewModePanelHoverRule = this.GetRule(NButton.NButtonSchema, IsMouseOverState, ActiveState, viewModePanelContext);
            viewModePanelHoverRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);
            viewModePanelHoverRule.Set(Controls.CImageButton.ImageStateProperty, ImageState.NormalHover);

            var dockPanelContext = CreateChildOfUserClassContext("DockPanel");
            var shownByEvent = this.GetRule(CH1Label.CH1LabelSchema, dockPanelContext);
            // H1 labels inside a DockPanel child use an 18 unit italic semibold font.
            DefaultSemiBoldFont(shownByEvent, 18, ENFontStyle.Italic, false);
        }
    }
}
