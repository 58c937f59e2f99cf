/*
 * Registers style rules in this theme for the screens that list controller readers. Each of the
 * three reader methods applies the same pattern to its own user-class names: vertical spacing and
 * left-placed buttons for a stack panel, then padding and fixed sizes for cells and inputs in a
 * table's body rows. A fourth method sizes and centres the remove section. Nothing is shared
 * between the methods except the theme itself; within each one, a rule is obtained from GetRule
 * and then configured with Set or Padding.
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
		/// <summary>
		/// Targets the user classes "ControllerOSDPReader" and "ControllerOSDPReaderRowContainer".
		/// A widget must carry one of these classes for the matching rules to reach it.
		/// </summary>
		private void CreateOSDPReadersStyles()
		{
			// The stack panel that carries the class itself gets 15 units between its stacked
			// children.
			NThemingContext controllerOSDPReadersStackPanelContext = this.CreateUserClassContext("ControllerOSDPReader");
			NThemeRule controllerOSDPReadersStackPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, controllerOSDPReadersStackPanelContext);
			controllerOSDPReadersStackPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);

			// The child-of-user-class context matches buttons directly inside that panel, not the
			// panel itself, so only those buttons are left-aligned.
			NThemingContext controllerOSDPReadersButtonsContext = this.CreateChildOfUserClassContext("ControllerOSDPReader");
			NThemeRule controllerOSDPReadersButtonsRule = this.GetRule(NButton.NButtonSchema, controllerOSDPReadersButtonsContext);
			controllerOSDPReadersButtonsRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// The table rule is obtained but given no values here, so the table keeps its default
			// styling.
			NThemingContext rowsContainerContext = this.CreateUserClassContext("ControllerOSDPReaderRowContainer");
			NThemeRule rowsContainerRule = this.GetRule(CTable.CTableSchema, rowsContainerContext);

			// This context is the outermost step of every cell and input rule below. It scopes
			// them to elements inside the row container, so tables elsewhere are unaffected.
			NThemingContext rowsContainerChildContext = this.CreateChildOfUserClassContext("ControllerOSDPReaderRowContainer");

			// Contexts are passed from the styled element outward: a table cell that is a child of
			// a row, inside a body, inside a parent, under the row container.
			NThemeRule commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			// Same path, narrowed by IsFirstChildState to cells in the first position of their
			// row.
			commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			// The path has the same arguments as the first call. Only the rule held after this
			// call is passed to Padding below, so the first-child rule gets no values in this
			// method.
			commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			// All four padding values are theme sizes rather than literals, so the cell spacing
			// follows any change to SystemLargeSpacing, SystemMediumSpacing or SmallFontSize.
			Padding(commonCellsStylesRule, new NMargins(SystemLargeSpacing, SmallFontSize, SystemMediumSpacing, SmallFontSize));

			// The combo box must sit in a stack panel inside a cell that is the row's first child.
			// A combo box placed directly in the cell does not match.
			NThemeRule panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			// Equal minimum and maximum pin the width at exactly 120. The two height settings
			// below pin the height to SystemLargeSpacing in the same way.
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// With a zero step, NthChild matches one fixed position, the one given by the offset
			// (here 1), rather than a repeating pattern. The state is applied to the cell, not to
			// the masked text box.
			NThemingState isSecondChildState = CreateState(sb => sb.NthChild(0, 1));
			panelBoxTypeRule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				isSecondChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// Offset 2 selects another single cell position. The combo box in that cell is pinned
			// at 284 wide instead of 120.
			NThemingState isThirdChildState = CreateState(sb => sb.NthChild(0, 2));
			panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				isThirdChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			// The two 120 inputs and this 284 one set the column widths of the row, since each is
			// fixed by equal minimum and maximum.
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
		}
		/// <summary>
		/// Repeats the OSDP reader rules value for value under the "ControllerOSDPioSmartReader"
		/// class names. A change to one of these two methods is not carried over to the other.
		/// </summary>
		private void CreateOSDPioSmartReadersStyles()
		{
			NThemingContext controllerOSDPioSmartReadersStackPanelContext = this.CreateUserClassContext("ControllerOSDPioSmartReader");
			NThemeRule controllerOSDPioSmartReadersStackPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, controllerOSDPioSmartReadersStackPanelContext);
			controllerOSDPioSmartReadersStackPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);

			NThemingContext controllerOSDPioSmartReadersButtonsContext = this.CreateChildOfUserClassContext("ControllerOSDPioSmartReader");
			NThemeRule controllerOSDPioSmartReadersButtonsRule = this.GetRule(NButton.NButtonSchema, controllerOSDPioSmartReadersButtonsContext);
			controllerOSDPioSmartReadersButtonsRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// As in the OSDP method, the table rule receives no values.
			NThemingContext rowsContainerContext = this.CreateUserClassContext("ControllerOSDPioSmartReaderRowContainer");
			NThemeRule rowsContainerRule = this.GetRule(CTable.CTableSchema, rowsContainerContext);

			NThemingContext rowsContainerChildContext = this.CreateChildOfUserClassContext("ControllerOSDPioSmartReaderRowContainer");

			// Of the three cell rules obtained below, Padding only reaches the one held after the
			// third call, the plain row-cell path.
			NThemeRule commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,				
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			// Uses the same theme-size padding as the OSDP reader cells.
			Padding(commonCellsStylesRule, new NMargins(SystemLargeSpacing, SmallFontSize, SystemMediumSpacing, SmallFontSize));

			NThemeRule panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			NThemingState isSecondChildState = CreateState(sb => sb.NthChild(0, 1));
			panelBoxTypeRule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				isSecondChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// Offsets 0/1/2 match those in the OSDP method, so the combo box, masked text box and
			// combo box occupy the same cell positions in both layouts.
			NThemingState isThirdChildState = CreateState(sb => sb.NthChild(0, 2));
			panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				isThirdChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);
		}

		/// <summary>
		/// Styles rows under the "ControllerIoSmartReader" classes. Its layout differs from the
		/// OSDP layouts: a masked text box comes first, and cells hold pair boxes. Two cells at
		/// fixed positions share a grey background.
		/// </summary>
		private void CreateIoSmartReadersStyles()
		{
			NThemingContext controllerIoSmartReadersStackPanelContext = this.CreateUserClassContext("ControllerIoSmartReader");
			NThemeRule controllerIoSmartReadersStackPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, controllerIoSmartReadersStackPanelContext);
			controllerIoSmartReadersStackPanelRule.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);

			NThemingContext controllerIoSmartReadersButtonsContext = this.CreateChildOfUserClassContext("ControllerIoSmartReader");
			NThemeRule controllerIoSmartReadersButtonsRule = this.GetRule(NButton.NButtonSchema, controllerIoSmartReadersButtonsContext);
			controllerIoSmartReadersButtonsRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			NThemingContext rowsContainerContext = this.CreateUserClassContext("ControllerIoSmartReaderRowContainer");
			NThemeRule rowsContainerRule = this.GetRule(CTable.CTableSchema, rowsContainerContext);

			NThemingContext rowsContainerChildContext = this.CreateChildOfUserClassContext("ControllerIoSmartReaderRowContainer");

			// This rule is replaced before any value is set on it.
			NThemeRule commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,				
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			commonCellsStylesRule = this.GetRule(CTableCell.CTableCellSchema,
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);

			// Here the padding is applied to the first-child cell rule from the call just above,
			// not to the plain cell path.
			Padding(commonCellsStylesRule, new NMargins(SystemLargeSpacing, SmallFontSize, SystemMediumSpacing, SmallFontSize));

			// Stack panels placed directly in any row cell are centred vertically.
			NThemeRule panelBoxTypeRule = this.GetRule(NStackPanel.NStackPanelSchema,
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

			// In this layout the first cell's stack panel holds a masked text box pinned at 120 by
			// SystemLargeSpacing.
			panelBoxTypeRule = this.GetRule(CMaskedTextBox.CMaskedTextBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				IsFirstChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 120d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// Offset 1 picks the cell whose combo box is pinned at 284 wide.
			NThemingState isSecondChildState = CreateState(sb => sb.NthChild(0, 1));
			panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				isSecondChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 284d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// Pair boxes directly in a cell get 5 units between their two parts and are centred
			// vertically, matching the stack panel rule above.
			panelBoxTypeRule = GetRule(NPairBox.NPairBoxSchema,
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext,
				rowsContainerChildContext);
			panelBoxTypeRule.Set(NPairBox.SpacingProperty, 5d);
			panelBoxTypeRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

			// A combo box inside such a pair box gets a fixed 144 width, whatever the cell's
			// position.
			panelBoxTypeRule = this.GetRule(CComboBox.CComboBoxSchema,
				CreateChildOfTypeContext(NPairBox.NPairBoxSchema),
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext, rowsContainerChildContext);
			panelBoxTypeRule.Set(NBoxElement.MinWidthProperty, 144d);
			panelBoxTypeRule.Set(NBoxElement.MaxWidthProperty, 144d);
			panelBoxTypeRule.Set(NBoxElement.MaxHeightProperty, SystemLargeSpacing);
			panelBoxTypeRule.Set(NBoxElement.MinHeightProperty, SystemLargeSpacing);

			// Offsets 3 and 4 select two more single positions, further along the row than those
			// used in the other methods.
			NThemingState isThirdChildState = CreateState(sb => sb.NthChild(0, 3));
			NThemingState isFourthChildState = CreateState(sb => sb.NthChild(0, 4));
			// The cell at offset 3 gets the lighter grey fill. Its padding is the theme large
			// spacing on the first side and 15 on the third.
			NThemeRule doorSensorCellRule = this.GetRule(CTableCell.CTableCellSchema,
				isThirdChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext, rowsContainerChildContext);
			doorSensorCellRule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey), true);
			Padding(doorSensorCellRule, new NMargins(SystemLargeSpacing, SmallFontSize, 15d, SmallFontSize));

			// The cell at offset 4 uses the same fill, with the first and third padding values
			// swapped (15 and SystemLargeSpacing). The inner sides of the two grey cells therefore
			// mirror each other.
			NThemeRule doorSensorCellRule1 = this.GetRule(CTableCell.CTableCellSchema,
				isFourthChildState,
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableBody.CTableBodySchema),
				InParentContext, rowsContainerChildContext);
			doorSensorCellRule1.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey), true);
			Padding(doorSensorCellRule1, new NMargins(15d, SmallFontSize, SystemLargeSpacing, SmallFontSize));
		}

		/// <summary>
		/// Styles the "ControllerIoSmartReaderRemove" section, which is not tied to the
		/// row-container path, so it applies wherever that class appears.
		/// </summary>
		private void CreateRemoveSectionStyle()
		{
			NThemingContext controllerIoSmartReadersRemoveStackPanelContext = this.CreateUserClassContext("ControllerIoSmartReaderRemove");
			NThemeRule controllerIoSmartReadersRemoveStackPanelRule = this.GetRule(NStackPanel.NStackPanelSchema, controllerIoSmartReadersRemoveStackPanelContext);
			// Pinning the panel at 86 wide reserves the same width for the remove section in every
			// place it appears.
			controllerIoSmartReadersRemoveStackPanelRule.Set(NBoxElement.MinWidthProperty, 86d);
			controllerIoSmartReadersRemoveStackPanelRule.Set(NBoxElement.MaxWidthProperty, 86d);

			// Buttons directly inside that panel are centred on both axes within the 86-wide area.
			NThemeRule controllerIoSmartReadersRemoveButtonRule = this.GetRule(NButton.NButtonSchema, CreateChildOfUserClassContext("ControllerIoSmartReaderRemove"));
			controllerIoSmartReadersRemoveButtonRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
			controllerIoSmartReadersRemoveButtonRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center, true);
		}
	}
}
