/*
 * Builds the theme rules for the camera tree in the "VideoSideBar" area and for the "VideoHeader"
 * bar, as two private steps of the DefaultTheme2 partial class. Each step asks GetRule for a rule
 * keyed by an element schema plus a chain of selector parts, then sets fills, padding, margins,
 * sizes or tree-item symbols on that rule. The tree rules are grouped by depth: root items,
 * second-level items and third-level items. Each depth has plain, selected, collapsed and expanded
 * variants, followed by rules for the labels inside those items. The collapsed and expanded symbol
 * objects are shared by the root and nested rules, and their padding is changed between the two
 * groups. Both methods draw on the theme's colour set (ThemeColors), spacing values such as
 * SystemLargeSpacing and H2Size, and state selectors such as IsSelectedState and ExpandedState.
 */
using System.IO;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{


		// *************************************** Private Methodss
		#region Private Methodss
        
        private void CreateCameraTreeViewStyles()
		{
			// Styles the tree view only when its parent is an NSingleVisiblePanel inside an
			// element with the user class "VideoSideBar". Selector parts are listed from the
			// nearest parent outward. Every later tree rule in this method repeats this same tail,
			// which keeps these styles from reaching tree views elsewhere.
			NThemeRule treeViewRule = GetRule(NTreeView.NTreeViewSchema, new NThemeSelectorPart[]{
				CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
				CreateChildOfUserClassContext("VideoSideBar")
			} );

			// The tree gets no visible frame: a transparent border, zero thickness and a
			// transparent window background. The 17-pixel top padding is the only space between
			// the first item and the panel edge.
			Border(treeViewRule, NBorder.CreateFilledBorder(NColor.Transparent) );
			BorderThickness(treeViewRule, NMargins.Zero);
            Padding(treeViewRule, new NMargins(0, 17, 0, 0));
            treeViewRule.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(NColor.Transparent) );
			// Fit placement makes the tree take the panel's full height instead of sizing itself
			// to its items.
			treeViewRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit, true);

			// Root-level symbols get 15 on the left and 5 on the right, which sets the space
			// before the symbol and the gap between the symbol and the item text.
			NMargins symbolPadding = new NMargins(15, 0, 5, 0);
			NMargins selectedSymbolPadding = new NMargins(0, 0, 5, 0);

			// Collapsed and expanded symbols are 10 by 10 pie shapes drawn in the primary colour.
			// The white pair below is built the same way.
			NSymbol treeViewItemCollapsedSymbol = NSymbol.Create(ENSymbolShape.Pie, new NSize(10, 10), ThemeColors.Primary);
			NSymbol treeViewItemExpandedSymbol = NSymbol.Create(ENSymbolShape.PieExpanded, new NSize(10, 10), ThemeColors.Primary);
			NSymbol itemCollapsedSelectedSymbol = NSymbol.Create(ENSymbolShape.Pie, new NSize(10, 10), NColor.White);
			NSymbol itemExpandedSelectedSymbol = NSymbol.Create(ENSymbolShape.PieExpanded, new NSize(10, 10), NColor.White);

			treeViewItemCollapsedSymbol.Padding = symbolPadding;
			treeViewItemExpandedSymbol.Padding = symbolPadding;
			itemCollapsedSelectedSymbol.Padding = selectedSymbolPadding;
			itemExpandedSelectedSymbol.Padding = selectedSymbolPadding;
			
			// Root item padding is H2Size on the left, 30 on the right and 7 above and below. The
			// same object is applied again to the expanded root state further down.
			NMargins padding = new NMargins(H2Size, 7, 30, 7);
			// Matches top-level items, whose parent is the tree's root item collection. Nested
			// items sit inside an NTreeViewItemCollection instead and are matched by the longer
			// chains below.
			NThemeRule treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Root items show primary-coloured text on the lightest grey background.
			treeViewItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary) );
			treeViewItemRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill( ThemeColors.LightestGrey));
			Padding(treeViewItemRule, padding);
			TextFill(treeViewItemRule, ThemeColors.Primary);

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					TreeViewCollapsedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Collapsed root items show the collapsed pie, and expanded root items (below) show
			// the expanded pie. Both symbols still carry the 15/5 root padding when they are
			// assigned here.
			treeViewItemRule.Set(NTreeViewItem.SymbolProperty, treeViewItemCollapsedSymbol);
			
			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					TreeViewCollapsedState,
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					ExpandedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			treeViewItemRule.Set(NTreeViewItem.SymbolProperty, treeViewItemExpandedSymbol);
			
			// Expanded root items repeat the base padding, so opening a row keeps the same insets.
			Padding(treeViewItemRule, padding);

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					ExpandedState,
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Styles CH4Label text inside a root item, with InParentContext anchoring the chain at
			// the label's own item. The label is left-aligned and shares the item's lightest grey
			// fill. It is capped at 180 wide, so long text stops before the item's 30-pixel right
			// padding.
			NThemeRule labelRule = GetRule(CH4Label.CH4LabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			labelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);
			labelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			labelRule.Set(NBoxElement.MaxWidthProperty, 180d);

			labelRule = GetRule(CH4Label.CH4LabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			labelRule = GetRule(CH4Label.CH4LabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					ExpandedState,
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Both shared symbols lose their 15-pixel left inset before the nested-level rules
			// below take them. Second- and third-level rows therefore keep only the 5-pixel gap
			// between the symbol and the text.
			treeViewItemExpandedSymbol.Padding = new NMargins(0, 0, 5, 0);
			treeViewItemCollapsedSymbol.Padding = new NMargins(0, 0, 5, 0);

			// Second-level items: an item inside an NTreeViewItemCollection whose owner is a root
			// item.
			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Second-level rows are at least 23 high and show grey text on the lightest grey
			// background, where root rows use primary-coloured text.
			treeViewItemRule.Set(NBoxElement.MinHeightProperty, 23d);
			treeViewItemRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);
			treeViewItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey), true);

			// The negative margins widen the row beyond its parent's content box, by 45 on the
			// left and 5 on the right. With SystemLargeSpacing as the left padding, the content
			// starts at SystemLargeSpacing minus 45 from where it would sit with no margin and no
			// padding.
			Margins(treeViewItemRule, new NMargins(-45, 0, -5, 0));
			Padding(treeViewItemRule, new NMargins(SystemLargeSpacing, 2.5, 0, 2.5));
			
			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema,
				new NThemeSelectorPart[]{
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// The selected state repeats the base lightest grey fill for second-level rows.
			treeViewItemRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					TreeViewCollapsedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Second-level collapsed and expanded rows use the same two symbol objects as the root
			// rows, now with the zero left inset.
			treeViewItemRule.Set(NTreeViewItem.SymbolProperty, treeViewItemCollapsedSymbol);

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					TreeViewCollapsedState,
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")});

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					ExpandedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			treeViewItemRule.Set(NTreeViewItem.SymbolProperty, treeViewItemExpandedSymbol);

			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					ExpandedState,
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});
			
			// Labels in second-level items are left-aligned and at least 23 high to match the row
			// height. They are at most 145 wide, narrower than the 180 allowed at root level.
			labelRule = GetRule(NLabel.NLabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			labelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			labelRule.Set(NBoxElement.MinHeightProperty, 23.0, true);
			labelRule.Set(NBoxElement.MaxWidthProperty, 145.0, true);

			labelRule = GetRule(NLabel.NLabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// A selected second-level item keeps its label on the lightest grey background.
			labelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

			// Third-level items: the collection/item pair appears twice before the root
			// collection, so this chain matches only items two levels below a root item.
			treeViewItemRule = GetRule(NTreeViewItem.NTreeViewItemSchema, 
				new NThemeSelectorPart[]{
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});

			// Equal minimum and maximum heights of 23 fix the row height. The 162 minimum width,
			// grey text and lighter grey background set these rows apart from the second level.
			treeViewItemRule.Set(NBoxElement.MinWidthProperty, 162.0, true);
			treeViewItemRule.Set(NBoxElement.MinHeightProperty, 23.0);
			treeViewItemRule.Set(NBoxElement.MaxHeightProperty, 23.0);
			treeViewItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Grey));

			Background(treeViewItemRule, ThemeColors.LighterGrey);
			// The left margin of -65 and left padding of 52 put the content 13 to the left of the
			// item's unadjusted position (52 - 65 = -13). The -10 right margin extends the row 10
			// past its parent on the right.
			Margins(treeViewItemRule, new NMargins(-65, 0, -10, 0));
			Padding(treeViewItemRule, new NMargins(52, 2.5, 0, 5));
			
			labelRule = GetRule(NLabel.NLabelSchema, 
				new NThemeSelectorPart[]{
					InParentContext,
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					IsSelectedState,
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewItemCollection.NTreeViewItemCollectionSchema),
					CreateChildOfTypeContext(NTreeViewItem.NTreeViewItemSchema),
					CreateChildOfTypeContext(NTreeViewRootItemCollection.NTreeViewRootItemCollectionSchema),
					CreateChildOfTypeContext(NTreeView.NTreeViewSchema),
					CreateChildOfTypeContext(NSingleVisiblePanel.NSingleVisiblePanelSchema),
					CreateChildOfUserClassContext("VideoSideBar")
				});
			
			// A selected third-level label takes the lighter grey of its own row, not the lightest
			// grey used one level up.
			labelRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey), true);
		}

        /// <summary>
        /// Styles the "VideoHeader" bar. The panel that carries that user class is a fixed-height
        /// stack panel, and the elements inside it are reached through a child-of context.
        /// </summary>
        private void CreateVideoHeaderStyles()
		{
			// This context matches the stack panel that has the user class itself. The child-of
			// context created below matches elements nested under that panel.
			NThemingContext videoHeader = CreateUserClassContext("VideoHeader");

			NThemeRule rule = GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]{ videoHeader });
			// The header fills the width and is centred vertically. Its children are spaced
			// SystemLargeSpacing apart, and equal minimum and maximum heights of 50 keep the bar
			// from growing or shrinking with its content.
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			rule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
			rule.Set(NBoxElement.MaxHeightProperty, 50d);
			rule.Set(NBoxElement.MinHeightProperty, 50d);
			Padding(rule, new NMargins(SystemLargeSpacing, SmallFontSize));

			NThemingContext ch4NavigationBar = CreateChildOfUserClassContext("VideoHeader");
			// Layout button rules come from CreateLayoutButtonStyles, called here between the
			// header panel rule and the rules for the panel's contents.
			CreateLayoutButtonStyles();

			// Checked and unchecked checkboxes in the header get the same zero border and white
			// background, so toggling one changes neither property.
			NThemeRule checkRule = GetRule(CCheckbox.CCheckBoxSchema, new NThemeSelectorPart[]{ CheckedState, ch4NavigationBar });
			
			checkRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
            Background(checkRule, NColor.White);
			
			checkRule = GetRule(CCheckbox.CCheckBoxSchema, new NThemeSelectorPart[]{ UncheckedState, ch4NavigationBar });

			checkRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
			Background(checkRule, NColor.White);
			
			// A box element whose parent is a stack panel inside the header is fixed at 15 high by
			// equal minimum and maximum heights.
			rule = GetRule(NBoxElement.NBoxElementSchema, new NThemeSelectorPart[]{
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), 
				ch4NavigationBar });

			rule.Set(NBoxElement.MaxHeightProperty, 15d);
			rule.Set(NBoxElement.MinHeightProperty, 15d);
            
            // Labels inside secondary buttons in the header have their padding removed.
            GetRule(NLabel.NLabelSchema, new NThemeSelectorPart[]{
				CreateChildOfTypeContext(CSecondaryButton.CSecondaryButtonSchema), 
				ch4NavigationBar }).Set(NBoxElement.PaddingProperty, NMargins.Zero);

			// A stack panel that is the last child of another stack panel in the header is moved
			// 20 to the right by its left margin.
			NThemeRule layoutPanelItem = GetRule(NStackPanel.NStackPanelSchema, new NThemeSelectorPart[]{
				IsLastChildState, 
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), 
				ch4NavigationBar });
			Margins(layoutPanelItem, new NMargins(20, 0, 0, 0));
			
			// Checkboxes inside header stack panels get a white background and primary-coloured
			// text. This matches the white used by the checked and unchecked rules above.
			NThemeRule buttonRule = GetRule(CCheckbox.CCheckBoxSchema, new NThemeSelectorPart[]{
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				ch4NavigationBar });

			Background(buttonRule, NColor.White);
			TextFill(buttonRule, ThemeColors.Primary);
			
			// The secondary button that is the last child in the header is placed against the
			// right edge.
			NThemeRule xButtonRule = GetRule(CSecondaryButton.CSecondaryButtonSchema, new NThemeSelectorPart[]{
				IsLastChildState,
				ch4NavigationBar });

			xButtonRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
		}
		#endregion
    }
}
