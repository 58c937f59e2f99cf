/*
 * Defines theme rules for three areas of the UI: the main menu, the header and frame of native
 * windows, and the step panel and footer of notifications. Each area method builds selectors from
 * user-class contexts, type contexts, state parts and InParentContext hops, then sets layout,
 * fill, border and font properties on the matching rule. CreateMainMenuStyles calls
 * CreateMenuControlStyles first and then the menu helpers. It passes one shared "Menu" descendant
 * context to the helpers, and passes its normal-state button rule so the icon panel rule is built
 * from the same selector parts.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Shared;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		/// <summary>
		/// Menu buttons in normal look get a transparent fill, 4/5 padding, centred placement, a
		/// minimum size and no border. The same selector with IsMouseOverState added gives them a
		/// Primary30Percent fill while hovered. The normal-state rule must exist before
		/// CreateMenuItemInnerIconBox is called, because that helper reads its selector parts.
		/// </summary>
		protected virtual void CreateMainMenuStyles()
		{
			this.CreateMenuControlStyles();
			// The label, section-title and more-button rules below all use this descendant
			// context, so they stay scoped to the "Menu" subtree.
			NThemingContext menuContext = this.CreateDescendantOfUserClassContext("Menu");
			NThemeRule rule = this.GetRule(NButton.NButtonSchema, new NThemeSelectorPart[]
			{
				menuContext,
				NormalLookState
			});
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
			rule.Set(NBoxElement.PaddingProperty, new NMargins(4.0, 5.0, 4.0, 5.0));
			this.HorizontalPlacementCenter(rule);
			// Both minimum sizes are pixel values converted with Px2Dip: 84 wide and 77 high.
			this.MinimumSize(rule, 84.Px2Dip(), 77.Px2Dip(), false);
			this.ClearBorderAndBorderThickness(rule);
			NProperty backgroundFillProperty = NBoxElement.BackgroundFillProperty;
			object value = new NColorFill(ThemeColors.Primary30Percent);
			this.GetRule(NButton.NButtonSchema, new NThemeSelectorPart[]
			{
				IsMouseOverState,
				menuContext,
				NormalState
			}).Set(backgroundFillProperty, value, true);
			NThemeRule iconRule = this.GetRule(NImageBox.NImageBoxSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("MenuItemIcon")
			});
			iconRule.Set(NBoxElement.PreferredHeightProperty, 23.0);
			iconRule.Set(NBoxElement.PreferredWidthProperty, 23.0);
			// Hands over the normal-look button rule itself, not only the context, so the panel
			// rule inherits the menu and NormalLookState conditions.
			this.CreateMenuItemInnerIconBox(rule);
			this.CreateMenuItemInnerLabel(menuContext);
			this.CreateSectionTitleStyles(menuContext);
			this.CreateActivatedMenuItemStyles();
			this.CreateMoreMenuButtonItemStyles(menuContext);
		}

		/// <summary>
		/// Pinning Width, MinWidth and MaxWidth to the same 50 means layout can neither stretch nor
		/// shrink the more button. It is then placed in the bottom-right corner of its slot.
		/// </summary>
		private void CreateMoreMenuButtonItemStyles(NThemingContext context)
		{
			NThemingContext moreButtonContext = base.CreateContext(delegate(NSelectorBuilder sb)
			{
				sb.UserClass("Menu.MoreButton");
			});
			NThemeRule rule = this.GetRule(NButton.NButtonSchema, new NThemeSelectorPart[]
			{
				moreButtonContext,
				context
			});
			rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey), true);
			rule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NBoxElement.WidthProperty, 50.0, true);
			rule.Set(NBoxElement.MinWidthProperty, 50.0, true);
			rule.Set(NBoxElement.MaxWidthProperty, 50.0, true);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			// The label selector and the symbol selector below both use two InParentContext hops
			// from moreButtonContext, so both are matched at the same depth under the button.
			NThemeRule labelRule = this.GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]
			{
				InParentContext,
				InParentContext,
				moreButtonContext
			});
			labelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			labelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			this.TextFill(labelRule, ThemeColors.White);
			NThemeRule symbolRule = this.GetRule(NSymbolBox.NSymbolBoxSchema, new NThemeSelectorPart[]
			{
				InParentContext,
				InParentContext,
				moreButtonContext
			});
			// A white 16x16 symbol with a 9-unit top margin.
			symbolRule.Set(NSymbolBox.SymbolProperty, NSymbol.Create(ENSymbolShape.FmLogo, new NSize(16.0, 16.0), NColor.White), true);
			symbolRule.Set(NWidget.MarginsProperty, new NMargins(0.0, 9.0, 0.0, 0.0));
		}

		/// <summary>
		/// The stack panel carrying the "Menu" user class gets a PrimaryDarker fill, right
		/// placement and a minimum height of 78.
		/// </summary>
		private void CreateMenuControlStyles()
		{
			NThemingContext context = this.CreateContext(delegate(NSelectorBuilder sb)
			{
				sb.UserClass("Menu");
			});
			NThemeRule rule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				NormalLookState,
				context
			});
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker), true);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			rule.Set(NBoxElement.MinHeightProperty, 78.0);
		}

		/// <summary>
		/// Section titles are CH1Label elements inside the menu context: transparent, left-aligned,
		/// 9pt bold, grey text, with a minimum height of 17 pixels converted by Px2Dip.
		/// </summary>
		private void CreateSectionTitleStyles(NThemingContext context)
		{
			NThemeRule rule = this.GetRule(CH1Label.CH1LabelSchema, new NThemeSelectorPart[]
			{
				context,
				NormalLookState
			});
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));
			rule.Set(NBoxElement.MinHeightProperty, 17.Px2Dip());
			this.DefaultFont(rule, 9.0, ENFontStyle.Bold, false);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			rule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));
		}

		/// <summary>
		/// Two contexts are needed here. The user-class context styles the activated button itself:
		/// a Primary fill and no focus decorator while focused. The descendant context turns every
		/// label inside that button white.
		/// </summary>
		private void CreateActivatedMenuItemStyles()
		{
			NThemingContext activatedContext = this.CreateUserClassContext("Menu.Activated");
			this.GetRule(NButton.NButtonSchema, new NThemeSelectorPart[]
			{
				NormalLookState,
				activatedContext
			}).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
			this.GetRule(NButton.NButtonSchema, new NThemeSelectorPart[]
			{
				IsFocusedState,
				activatedContext
			}).Set(NBoxElement.FocusDecoratorProperty, null, true);
			NThemingContext context = this.CreateDescendantOfUserClassContext("Menu.Activated");
			this.GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]
			{
				NormalLookState,
				context
			}).Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
		}

		/// <summary>
		/// The panel behind a menu item icon is a square of iconSize. The border radius is half of
		/// iconSize, so the square is drawn as a full circle; for example, a side of 41 gives a
		/// radius of 20.5.
		/// </summary>
		private void CreateMenuItemInnerIconBox(NThemeRule buttonNormalStateRule)
		{
			double iconSize = 41.Px2Dip();
			NBorder border = new NBorder();
			border.SetRadiuses(iconSize / 2.0);
			// Reusing BasicParts applies the white circular panel only where the menu normal-look
			// button rule would match.
			NThemeRule rule = this.GetRule(NSingleVisiblePanel.NSingleVisiblePanelSchema, buttonNormalStateRule.ThemeSelector.BasicParts);
			this.Background(rule, ThemeColors.White);
			this.HorizontalPlacementCenter(rule);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			this.PreferredSize(rule, iconSize, iconSize);
			this.Border(rule, border);
			// Variable image boxes tagged "MenuItem.ImageBoxVariable" are 23 wide and 15 high,
			// with 8 units of padding on the first (left) side.
			NThemeRule imageRule = this.GetRule(CImageBoxVariable.CImageBoxVariableSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("MenuItem.ImageBoxVariable")
			});
			imageRule.Set(NBoxElement.PreferredHeightProperty, 15.0);
			imageRule.Set(NBoxElement.PreferredWidthProperty, 23.0);
			imageRule.Set(NBoxElement.PaddingProperty, new NMargins(8.0, 0.0, 0.0, 0.0));
			// When the parent menu item is hovered, the image state switches to Hovered.
			this.GetRule(CImageBoxVariable.CImageBoxVariableSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("MenuItem.ImageBoxVariable"),
				this.CreateChildOfTypeContext(NMenuItem.NMenuItemSchema),
				IsMouseOverState
			}).Set(CImageBoxVariable.ImageStateProperty, ImageState.Hovered);
			// This selector is the same as the hover one plus DisabledState, and it sets the state
			// back to Enabled. A hovered item that is also disabled therefore does not show the
			// hover image.
			this.GetRule(CImageBoxVariable.CImageBoxVariableSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("MenuItem.ImageBoxVariable"),
				this.CreateChildOfTypeContext(NMenuItem.NMenuItemSchema),
				IsMouseOverState,
				DisabledState
			}).Set(CImageBoxVariable.ImageStateProperty, ImageState.Enabled);
		}

		/// <summary>
		/// A label that is a child of the single visible panel sits top-left in a square of 41
		/// pixels converted by Px2Dip, matching the icon circle size. Labels tagged
		/// "Menu.MenuItemTitle" are white, semibold 12, with a 3-unit top margin.
		/// </summary>
		private void CreateMenuItemInnerLabel(NThemingContext menuItemContext)
		{
			double size = 41.Px2Dip();
			NThemeRule rule = base.GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]
			{
				base.CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
				menuItemContext
			});
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
			this.PreferredSize(rule, size, size);
			NThemeRule titleRule = base.GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("Menu.MenuItemTitle")
			});
			titleRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			titleRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
			base.Margins(titleRule, new NMargins(0.0, 3.0, 0.0, 0.0));
			this.DefaultSemiBoldFont(titleRule, 12.0, ENFontStyle.Regular, false);
		}

		/// <summary>
		/// The header dock panel is DarkGrey and turns Primary when it also has the "Active" class.
		/// The window container follows the same pattern with a DarkestGrey border that becomes
		/// Primary when active. The remaining rules size controls inside the header, footer and
		/// center panel.
		/// </summary>
		protected virtual void CreateNativeWindowStyles()
		{
			NThemingContext headerContext = this.CreateUserClassContext("NativeWindowHeader");
			NThemingContext activeContext = this.CreateUserClassContext("Active");
			NThemeRule rule = this.GetRule(NDockPanel.NDockPanelSchema, new NThemeSelectorPart[]
			{
				headerContext
			});
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
			// Only the third (right) side gets padding, 10 units, under NMargins(left, top, right,
			// bottom).
			this.Padding(rule, new NMargins(0.0, 0.0, 10.0, 0.0));
			rule = this.GetRule(NDockPanel.NDockPanelSchema, new NThemeSelectorPart[]
			{
				headerContext,
				activeContext
			});
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
			NThemingContext controlContainerContext = this.CreateUserClassContext("WindowControlContainer");
			NThemeRule controlContainerRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				controlContainerContext
			});
			// Buttons in the window control container are spaced 5 units apart horizontally.
			controlContainerRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 5.0, true);
			NThemingContext inControlContainerContext = this.CreateDescendantOfUserClassContext("WindowControlContainer");
			// Only CIconButton descendants inside "WindowControlContainer" get the 12pt icon font,
			// because the rule requires both descendant contexts.
			NThemingContext iconButtonContext = this.CreateDescendantOfTypeContext(CIconButton.CIconButtonSchema);
			NThemeRule iconButtonRule = this.GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[]
			{
				NormalLookState,
				iconButtonContext,
				inControlContainerContext
			});
			this.DefaultIconsFont(iconButtonRule, 12.0, ENFontStyle.Regular, true);
			NThemingContext headerTitleContext = this.CreateDescendantOfUserClassContext("WindowHeaderTitle");
			NThemeRule headerTitleRule = this.GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]
			{
				headerTitleContext
			});
			// The header title is indented 10 units on the left and drawn in LighterGrey semibold
			// 12.
			headerTitleRule.Set(NBoxElement.PaddingProperty, new NMargins(10.0, 0.0, 0.0, 0.0));
			this.TextFill(headerTitleRule, ThemeColors.LighterGrey);
			this.DefaultSemiBoldFont(headerTitleRule, 12.0, ENFontStyle.Regular, false);
			NThemingContext context = this.CreateUserClassContext("NativeWindowHeaderIcon");
			this.PreferredSize(this.GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[]
			{
				context
			}), 30.0, 30.0);
			NThemingContext inWindowContainerContext = this.CreateDescendantOfUserClassContext("NativeWindowContainer");
			NThemeRule okCancelRule = this.GetRule(COkCancel.COkCancelSchema, new NThemeSelectorPart[]
			{
				inWindowContainerContext
			});
			// An OK/Cancel block inside a native window container loses its padding.
			this.Padding(okCancelRule, NMargins.Zero);
			NThemeRule containerRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("NativeWindowContainer")
			});
			this.Border(containerRule, this.CreateFilledBorder(ThemeColors.DarkestGrey));
			// The border is 1 unit on left, right and bottom and 0 on top.
			this.BorderThickness(containerRule, new NMargins(1.0, 0.0, 1.0, 1.0));
			NThemeRule activeContainerRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				activeContext,
				this.CreateUserClassContext("NativeWindowContainer")
			});
			this.Border(activeContainerRule, this.CreateFilledBorder(ThemeColors.Primary));
			NThemingContext footerContext = this.CreateUserClassContext("WindowControlFooterContainer");
			NThemeRule footerRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				footerContext
			});
			// The footer is pushed to the right and padded 10 on every side.
			footerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			this.Padding(footerRule, new NMargins(10.0));
			NThemeRule labelButtonImageRule = this.GetRule(NImageBox.NImageBoxSchema, new NThemeSelectorPart[]
			{
				this.CreateChildOfTypeContext(CLabelSecondaryImageButton.CLabelSecondaryImageButtonSchema),
				this.CreateUserClassContext("NativeWindow.LabelButton")
			});
			// Images inside label secondary image buttons tagged "NativeWindow.LabelButton" are
			// fixed at 12x12.
			labelButtonImageRule.Set(NBoxElement.PreferredWidthProperty, 12.0);
			labelButtonImageRule.Set(NBoxElement.PreferredHeightProperty, 12.0);
			NThemeRule splitButtonHolderRule = this.GetRule(NTransformContent.NTransformContentSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("NativeWindow.SplitButtonHolder")
			});
			// Equal MinWidth and MaxWidth lock the split button holder at 30 wide.
			splitButtonHolderRule.Set(NBoxElement.MinWidthProperty, 30.0);
			splitButtonHolderRule.Set(NBoxElement.MaxWidthProperty, 30.0);
			// The five InParentContext hops set the exact depth of the image box below
			// "NativeWindow.CenterPanel". Adding or removing a wrapper in that layout stops this
			// rule from matching.
			this.GetRule(NImageBox.NImageBoxSchema, new NThemeSelectorPart[]
			{
				this.CreateChildOfTypeContext(NBoxElement.NBoxElementSchema),
				InParentContext,
				InParentContext,
				InParentContext,
				InParentContext,
				InParentContext,
				this.CreateUserClassContext("NativeWindow.CenterPanel")
			}).Set(NBoxElement.PaddingProperty, new NMargins(5.0));
			this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("NativeWindow.CenterPanel")
			}).Set(NBoxElement.PaddingProperty, new NMargins(10.0, 0.0));
		}

		/// <summary>
		/// This virtual method only delegates to CreateNotificationStyles. An override that skips
		/// the base call leaves every notification rule unset.
		/// </summary>
		protected virtual void CreateNotificationTheme()
		{
			this.CreateNotificationStyles();
		}

		private void CreateNotificationStyles()
		{
			NThemingContext messageContext = this.CreateUserClassContext("NotificationMessage");
			NThemeRule rule = this.GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[]
			{
				messageContext
			});
			// The translucent fill is DarkenedGrey at 0.3 alpha and is used for step buttons that
			// lack the "WizardEnabled" class.
			NColor effectColor = NColor.FromColor(ThemeColors.DarkenedGrey, 0.3f);
			// height sets both the minimum and maximum width and height of the wizard buttons,
			// making them 45x45. Halving it gives a radius of 22.5, so the transparent 5-unit
			// border rounds each button into a circle.
			double height = 45.0;
			double borderThickness = 5.0;
			NBorder border = NBorder.CreateFilledBorder(NColor.Transparent, borderThickness, borderThickness);
			border.SetRadiuses(height / 2.0);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NWidget.MarginsProperty, new NMargins(30.0, 30.0, 0.0, 15.0));
			// Notification messages are capped at 923 wide and placed with Fit vertically.
			rule.Set(NBoxElement.MaxWidthProperty, 923.0);
			this.DefaultFont(rule, 12.0, ENFontStyle.Regular, false);
			// This child context is reused as the final part of every wizard button selector
			// below, tying those buttons to the notification step panel.
			NThemingContext stepPanelChildContext = this.CreateChildOfUserClassContext("NotificationStepPanel");
			NThemeRule stepPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("NotificationStepPanel")
			});
			this.Background(stepPanelRule, ThemeColors.DarkGrey);
			stepPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(15.0, 20.0));
			stepPanelRule.Set(NBoxElement.MaxHeightProperty, 76.0);
			this.Padding(stepPanelRule, new NMargins(15.0));
			stepPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				this.CreateChildOfUserClassContext("NotificationStepPanel")
			});
			// Stack panels that are children of the step panel separate their items by 238 units
			// horizontally.
			stepPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.HorizontalSpacingProperty, 238.0, true);
			NThemeRule footerRule = this.GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]
			{
				this.CreateUserClassContext("NotificationFooter")
			});
			// The footer gets margins of 30 and 15 from the two-value NMargins constructor.
			this.Margins(footerRule, new NMargins(30.0, 15.0));
			NThemingContext wizardButtonContext = this.CreateUserClassContext("WizardButton");
			NThemeRule buttonRule = this.GetRule(CSectionButton.CSectionButtonSchema, new NThemeSelectorPart[]
			{
				DisabledState,
				wizardButtonContext,
				InParentContext,
				stepPanelChildContext
			});
			// Setting equal min and max values for both width and height fixes the button at the
			// 45 square no matter what its content is.
			buttonRule.Set(NBoxElement.MinHeightProperty, height);
			buttonRule.Set(NBoxElement.MaxHeightProperty, height);
			buttonRule.Set(NBoxElement.MinWidthProperty, height);
			buttonRule.Set(NBoxElement.MaxWidthProperty, height);
			this.Padding(buttonRule, new NMargins(5.0, 0.0, 0.0, 0.0));
			this.DefaultFont(buttonRule, 14.0, ENFontStyle.Bold, true);
			buttonRule = this.GetRule(CSectionButton.CSectionButtonSchema, new NThemeSelectorPart[]
			{
				DisabledState,
				InParentContext,
				stepPanelChildContext
			});
			// Step buttons matched here get the translucent fill and the circular transparent
			// border in place of the cleared default border.
			this.ClearBorderAndBorderThickness(buttonRule);
			buttonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(effectColor), true);
			buttonRule.Set(NBoxElement.BorderProperty, border, true);
			buttonRule = this.GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[]
			{
				this.CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema),
				DisabledState,
				InParentContext,
				stepPanelChildContext
			});
			// Text inside CSecondaryButton children is White30Percent unless the "WizardEnabled"
			// rule below also matches.
			buttonRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White30Percent), true);
			// With the "WizardEnabled" user class added, the fill becomes opaque DarkenedGrey and
			// the secondary button text becomes full White.
			buttonRule = this.GetRule(CSectionButton.CSectionButtonSchema, new NThemeSelectorPart[]
			{
				DisabledState,
				this.CreateUserClassContext("WizardEnabled"),
				InParentContext,
				stepPanelChildContext
			});
			buttonRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkenedGrey), true);
			buttonRule = this.GetRule(NWidget.NWidgetSchema, new NThemeSelectorPart[]
			{
				this.CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema),
				this.CreateUserClassContext("WizardEnabled"),
				DisabledState,
				InParentContext,
				stepPanelChildContext
			});
			buttonRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.White), true);
		}
	}
}
