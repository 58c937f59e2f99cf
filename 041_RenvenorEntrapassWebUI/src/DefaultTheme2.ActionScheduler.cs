/*
 * Registers the theme rules for the action scheduler screens: fixed sizes, spacing, placement,
 * fills and borders that apply to widgets by the user class names the UI assigns to them.
 * CreateActionSchedulerTheme builds each rule with GetRule from the target element's schema and a
 * chain of selectors (user class, child of a type, child of a user class, and states such as
 * mouse-over, disabled, first or last child), then sets property values on it. Rules that share a
 * selector chain but add a state take effect only while the element is in that state. The method
 * adds rules and keeps no other state.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Renvenor.Entrapass.Web.UI.Controls;
namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		#region Action Scheduler
		protected virtual void CreateActionSchedulerTheme()
		{
			#region Window
			// c1 is the outermost selector for the item and label rules below, so those rules
			// match only descendants of an element with user class ActionSchedulerWindowListBox.
			NThemingContext c1 = this.CreateChildOfUserClassContext("ActionSchedulerWindowListBox");
			NThemeRule rule;
			// Equal min and max values pin the list box at 426 by 420. NMargins(0, 1, 0, 0) draws
			// only a one-pixel top border.
			rule = this.GetRule(Nevron.Nov.UI.NListBox.NListBoxSchema, this.CreateUserClassContext("ActionSchedulerWindowListBox"));
			rule.Set(NListBox.MinWidthProperty, 426);
			rule.Set(NListBox.MaxWidthProperty, 426);
			rule.Set(NListBox.MinHeightProperty, 420);
			rule.Set(NListBox.MaxHeightProperty, 420);
			rule.Set(NListBox.PaddingProperty, NMargins.Zero);
			rule.Set(NListBox.MarginsProperty, NMargins.Zero);
			this.Border(rule, NBorder.CreateFilledBorder(ThemeColors.LighterGrey));
			this.BorderThickness(rule, new NMargins(0, 1, 0, 0));

			rule = this.GetRule(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema, this.CreateUserClassContext("ActionSchedulerSelectedDevice"));
			rule.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

			// Each item in the list box's item collection gets a LighterGrey border. The selector
			// runs through c1, so the rule applies only inside this list box.
			rule = this.GetRule(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), c1);
			rule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey), true);

			// Sets the text inside list box items: 25 left and 15 right padding, 4 above and
			// below, and a width capped at 363.
			NThemeRule tr = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema), this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), c1);
			tr.Set(NBoxElement.PaddingProperty, new NMargins(25, 4, 15, 4));
			tr.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
			tr.Set(NBoxElement.MaxWidthProperty, 363);


			// Item labels turn white under the mouse.
			rule = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema), IsMouseOverState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), c1);
			rule.Set(NLabel.TextFillProperty, new NColorFill(NColor.White), true);
			// This rule adds the disabled state to the mouse-over selector. A disabled item under
			// the mouse therefore gets the same LightGrey text as the plain disabled rule below.
			rule = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema), DisabledState, IsMouseOverState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), c1);
			rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LightGrey), true);
			rule = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema), DisabledState, this.CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), c1);
			rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.LightGrey), true);
			

			// Unselected components show a white background that switches to Primary on hover. The
			// first-child label rules further down flip the text colour to keep it readable.
			rule = this.GetRule(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema, this.CreateUserClassContext("ActionSchedulerUnselectedComponent"));
			rule.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(NColor.White), true);
			
			rule = this.GetRule(Nevron.Nov.UI.NListBoxItem.NListBoxItemSchema, IsMouseOverState, this.CreateUserClassContext("ActionSchedulerUnselectedComponent"));
			rule.Set(NListBoxItem.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
			// The first label of a selected device is white to stand out on the Primary background
			// set above.
			rule = this.GetRule(NLabel.NLabelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerSelectedDevice"));
			rule.Set(NLabel.TextFillProperty, new NColorFill(NColor.White), true);
			rule = this.GetRule(NLabel.NLabelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerUnselectedComponent"));
			rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
			#endregion

			#region numeric up down
			// Disabled counters get a White70Percent fill and a LightGrey rounded border that is 1
			// unit thick on every side.
			rule = this.GetRule(CNumericUpDown.CNumericUpDownSchema, DisabledState, this.CreateUserClassContext("ActionSchedulerCounter"));
			rule.Set(CNumericUpDown.BackgroundFillProperty, new NColorFill(ThemeColors.White70Percent), true);
			this.RoundedBorder(rule, ThemeColors.LightGrey, 6, 5, false);
			this.BorderThickness(rule, new NMargins(1));

			// The inner text box of a disabled counter gets the same fill as its host and
			// LightGrey text.
			rule = this.GetRule(NNumericUpDownTextBox.NNumericUpDownTextBoxSchema,this.CreateChildOfTypeContext(CNumericUpDown.CNumericUpDownSchema), DisabledState, this.CreateUserClassContext("ActionSchedulerCounter"));
			rule.Set(CNumericUpDown.BackgroundFillProperty, new NColorFill(ThemeColors.White70Percent), true);
			rule.Set(CNumericUpDown.TextFillProperty, new NColorFill(ThemeColors.LightGrey), true);

			// Within a disabled counter, the parent-context label gets Primary30Percent text.
			rule = this.GetRule(CFSLabel.CFSLabelSchema, InParentContext, this.CreateChildOfTypeContext(CNumericUpDown.CNumericUpDownSchema), DisabledState, this.CreateUserClassContext("ActionSchedulerCounter"));
			rule.Set(CNumericUpDown.TextFillProperty, new NColorFill(ThemeColors.Primary30Percent), true);

			// Counters are capped at 67 wide and held to the left.
			rule = this.GetRule(CNumericUpDown.CNumericUpDownSchema, this.CreateUserClassContext("ActionSchedulerCounter"));
			rule.Set(CNumericUpDown.MaxWidthProperty, 67, true);
			rule.Set(CNumericUpDown.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			#endregion

			#region label
			// Section headers get 15 of padding on the left and 15 at the bottom, with none at the
			// top or right.
			rule = this.GetRule(CH3Label.CH3LabelSchema, this.CreateUserClassContext("ActionSchedulerSectionHeader"));
			rule.Set(CH3Label.PaddingProperty, new NMargins(15,0,0,15));
			#endregion

			#region Panel
			// The content container indents its children by 15 and leaves 15 between stacked
			// children.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerContentContainer"));
			rule.Set(NStackPanel.PaddingProperty, new NMargins(15, 0, 0, 0));
			rule.Set(NStackPanel.VerticalSpacingProperty,15);
			

			// Scheduler combo boxes are fixed at 236 wide by equal min and max.
			rule = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("ActionSchedulerComboBox"));
			rule.Set(CComboBox.MinWidthProperty, 236);
			rule.Set(CComboBox.MaxWidthProperty, 236);
			rule.Set(CComboBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// The search box panel is fixed at 363 wide, the same cap used for list item text
			// above, and is centred on both axes.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerSearchBoxWindow"));
			rule.Set(NStackPanel.MaxWidthProperty, 363, true);
			rule.Set(NStackPanel.MinWidthProperty, 363, true);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);

			// The top main panel pads 15 on every side and uses SmallFontSize as its vertical gap.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerTopMainPanel"));
			rule.Set(NStackPanel.PaddingProperty, new NMargins(15));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NStackPanel.VerticalSpacingProperty,SmallFontSize);

			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerTopMainPanel"));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);

			// The last child of the top main panel is collapsed, so it takes no layout space under
			// this theme.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, this.CreateChildOfUserClassContext("ActionSchedulerTopMainPanel"));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			rule.Set(NStackPanel.VisibilityProperty, ENVisibility.Collapsed);
			rule.Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);
			

			// The table panel fills its slot and pads 15 on the left, right and bottom, with no
			// top padding.
			rule = this.GetRule(NDockPanel.NDockPanelSchema, this.CreateUserClassContext("ActionSchedulerTablePanel"));
			rule.Set(NDockPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NDockPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NDockPanel.PaddingProperty, new NMargins(15,0, 15, 15));

			// H1 labels inside the table panel are drawn bold at H1Size.
			rule = this.GetRule(CH1Label.CH1LabelSchema, this.CreateChildOfUserClassContext("ActionSchedulerTablePanel"));
			DefaultFont(rule, H1Size, ENFontStyle.Bold, false);

			rule = this.GetRule(NTableGridView.NTableGridViewSchema, IsFirstChildState, this.CreateUserClassContext("ActionSchedulerTablePanel"));
			rule.Set(NTableGridView.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);

			// The edit top panel is aligned to the right. Its padding uses the two-value NMargins
			// form with 25 and SmallFontSize.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerEditTopPanel"));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(25, SmallFontSize));

			// Inside the edit main container, the last child spaces its items 50 apart and pads
			// SystemLargeSpacing on all sides. The first child pads SystemMediumSpacing on the
			// left and 15 at the top and bottom.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, this.CreateChildOfUserClassContext("ActionSchedulerEditMainContainer"));
			rule.Set(NStackPanel.HorizontalSpacingProperty, 50);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing));
			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerEditMainContainer"));
			rule.Set(NStackPanel.PaddingProperty, new NMargins(SystemMediumSpacing,15,0,15));

			// Masked text boxes are fixed at 63 wide and held to the left.
			rule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema, this.CreateUserClassContext("ActionSchedulerMaskTextBox"));
			rule.Set(CMaskedTextBox.MinWidthProperty, 63);
			rule.Set(CMaskedTextBox.MaxWidthProperty, 63);
			rule.Set(CMaskedTextBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// These three classes each set only a vertical gap, and each name carries its value:
			// 15, 50 and 5.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerVerticalSpacing15"));
			rule.Set(NStackPanel.VerticalSpacingProperty, 15);

			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerVerticalSpacing50"));
			rule.Set(NStackPanel.VerticalSpacingProperty, 50);

			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerVerticalSpacing5"));
			rule.Set(NStackPanel.VerticalSpacingProperty, 5);

			// The component container is fixed at 420 wide and uses SmallFontSize between rows.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerComponentContainer"));
			rule.Set(NStackPanel.VerticalSpacingProperty, SmallFontSize);
			rule.Set(NStackPanel.MinWidthProperty, 420);
			rule.Set(NStackPanel.MaxWidthProperty, 420);

			// Component panels lay their children out left-aligned and vertically centred, with
			// SmallFontSize between them.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerComponentPanel"));
			rule.Set(NStackPanel.HorizontalSpacingProperty, SmallFontSize);
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Center);

			// The trailing icon button in a component panel is capped to an H2Size square.
			rule = this.GetRule(CIconButton.CIconButtonSchema, IsLastChildState, this.CreateChildOfUserClassContext("ActionSchedulerComponentPanel"));
			rule.Set(CIconButton.MaxHeightProperty, H2Size);
			rule.Set(CIconButton.MaxWidthProperty, H2Size);
			// The leading label in a component panel is fixed at 365 wide, with Grey text and 8 of
			// left padding. It gets the same rounded LightGrey border as the counters, so it reads
			// as a field.
			rule = this.GetRule(NLabel.NLabelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerComponentPanel"));
			rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.Grey), true);
			rule.Set(NLabel.MaxWidthProperty, 365, true);
			rule.Set(NLabel.MinWidthProperty, 365, true);
			rule.Set(NLabel.PaddingProperty, new NMargins(8, 4, 0, 4), true);
			RoundedBorder(rule, ThemeColors.LightGrey, 6, 5, false);
			this.BorderThickness(rule, new NMargins(1));
			

			// Pair boxes with this class keep 5 between their two parts.
			rule = this.GetRule(NPairBox.NPairBoxSchema, this.CreateUserClassContext("ActionSchedulerPairBoxSpacing"));
			rule.Set(NPairBox.SpacingProperty, 5);

			// The gap comes from the SystemLargeSpacing constant rather than a literal, so it
			// follows that constant whatever the class name says.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerHorizontalSpacing30"));
			rule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);

			// Tag combo boxes have a minimum width of 365 but no maximum, unlike the fixed 236
			// combo boxes above.
			rule = this.GetRule(CComboBox.CComboBoxSchema, this.CreateUserClassContext("ActionSchedulerTagComboBox"));
			rule.Set(CComboBox.MinWidthProperty, 365);
			rule.Set(CComboBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// The component window container fills its slot and stacks its parts 15 apart.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassContext("ActionSchedulerComponentWindowContainer"));
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NStackPanel.VerticalSpacingProperty, 15);
			// The first child, a header strip, is centred and padded 15 above and 5 below. Its
			// labels use DarkGrey text.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerComponentWindowContainer"));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Center);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(0,15,0,5));
			rule = this.GetRule(NLabel.NLabelSchema, this.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), IsFirstChildState, this.CreateChildOfUserClassContext("ActionSchedulerComponentWindowContainer"));
			rule.Set(NLabel.TextFillProperty, new NColorFill(ThemeColors.DarkGrey));
			// The last child fills the remaining space, padded by the two-value NMargins form with
			// 15 and 0.
			rule = this.GetRule(NStackPanel.NStackPanelSchema, IsLastChildState, this.CreateChildOfUserClassContext("ActionSchedulerComponentWindowContainer"));
			rule.Set(NStackPanel.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NStackPanel.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(15, 0));
			// H4 labels in stack panels under this container fill their slot and are drawn bold at
			// H4Size.
			rule = this.GetRule(CH4Label.CH4LabelSchema, this.CreateChildOfTypeContext(NStackPanel.NStackPanelSchema), this.CreateChildOfUserClassContext("ActionSchedulerComponentWindowContainer"));
			rule.Set(CH4Label.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(CH4Label.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			DefaultFont(rule, H4Size, ENFontStyle.Bold, false);

			rule = this.GetRule(NStackPanel.NStackPanelSchema, this.CreateUserClassState("ActionSchedulerBottomLeftContainer"));
			rule.Set(NStackPanel.MinWidthProperty, 365);
			rule.Set(NStackPanel.MaxWidthProperty, 365);
			// Labels with the maximum class are drawn in the Warning colour.
			rule = this.GetRule(NLabel.NLabelSchema, this.CreateUserClassContext("ActionSchedulerMaximumLabel"));
			rule.Set(CLabel.TextFillProperty, new NColorFill(ThemeColors.Warning), true);

			#endregion
		}
		#endregion

	}
}
