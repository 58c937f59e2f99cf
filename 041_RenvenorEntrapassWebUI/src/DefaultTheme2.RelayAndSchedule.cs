/*
 * Registers the theme rules for three screens: the relay edit form, the Salto configuration
 * controls and the schedule tables. Each method builds theming contexts from user class names,
 * gets a rule for a widget schema in those contexts, and sets layout and fill properties on it.
 * Widgets pick up these styles by carrying the matching user class names. In CreateScheduleTheme
 * the local facot changes value partway through, so the order of the rules there matters.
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
		#region Implementation
		protected virtual void CreateRelayTheme()
		{
			// parentContainer is a descendant-of-class context, so the padding and dark stack
			// panel rules below apply only to widgets nested inside a RelayEditContainer.
			NThemingContext parentContainer = CreateDescendantOfUserClassContext("RelayEditContainer");
			NThemingContext innerContainerPadding = CreateUserClassContext("RelayEditPadding");
			NThemingContext commentSection = CreateUserClassContext("RelayCommentSection");
			NThemingContext associationSection = CreateUserClassContext("RelayAssociationSection");
			NThemingContext activationSection = CreateUserClassContext("RelayActivationSection");

			// Scopes the padding to widgets with class RelayEditPadding that sit inside the relay
			// edit container, and leaves padding elsewhere untouched.
			NThemeRule rule = GetRule(NWidget.NWidgetSchema, innerContainerPadding, parentContainer);
			Padding(rule, new NMargins(SystemMediumSpacing, 0));

			// Combines DarkState with the container context, so the large spacing and padding
			// apply only to stack panels that match both.
			rule = GetRule(NStackPanel.NStackPanelSchema, DarkState, parentContainer);

			rule.Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(SystemLargeSpacing));

			rule = GetRule(NStackPanel.NStackPanelSchema, commentSection);
			rule.Set(NStackPanel.HorizontalPlacementProperty,
				ENHorizontalPlacement.Fit);
			rule.Set(NStackPanel.VerticalPlacementProperty,
				ENVerticalPlacement.Fit);
			rule.Set(NStackPanel.PaddingProperty, new NMargins(SystemMediumSpacing, 0));


			// Targets text boxes nested anywhere under the comment section, not the section panel
			// itself. Equal MinHeight and MaxHeight pin the height at 500, and the margin leaves a
			// 20 px top gap.
			NThemingContext context = CreateDescendantOfUserClassContext("RelayCommentSection");
			rule = GetRule(NTextBox.NTextBoxSchema, context);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fit);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fit);
			rule.Set(NTextBox.MinHeightProperty, 500d);
			rule.Set(NTextBox.MaxHeightProperty, 500d);

			rule.Set(NWidget.MarginsProperty, new NMargins(0, DipExtensions.Px2Dip(20), 0, 0));

			//associatedSection
			rule = GetRule(NStackPanel.NStackPanelSchema, associationSection);
			// Associated section panel: a fixed spacing of 100 between items. The combo box rule
			// that follows sets equal min and max widths, which pins every combo box in the
			// section at 365.
			rule.Set(NStackPanel.HorizontalSpacingProperty, 100d);

			context = CreateDescendantOfUserClassContext("RelayAssociationSection");
			rule = GetRule(CComboBox.CComboBoxSchema, context);
			rule.Set(NBoxElement.MinWidthProperty, 365d);
			rule.Set(NBoxElement.MaxWidthProperty, 365d);

			// Activation combo boxes get the same fixed 365 width as the association ones, so the
			// columns of both sections line up.
			context = CreateDescendantOfUserClassContext("RelayActivationSection");
			rule = GetRule(CComboBox.CComboBoxSchema, context);
			rule.Set(NBoxElement.MinWidthProperty, 365d);
			rule.Set(NBoxElement.MaxWidthProperty, 365d);

			rule = GetRule(NStackPanel.NStackPanelSchema, activationSection);
			rule.Set(NStackPanel.HorizontalSpacingProperty, DipExtensions.Px2Dip(45));

			rule = GetRule(NMaskedTextBox.NMaskedTextBoxSchema, CreateDescendantOfUserClassContext("RelayActivationSection"));
			rule.Set(NMaskedTextBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);

			// A second rule for the same schema and context as the width rule above. It only sets
			// left placement, and the 365 width comes from that earlier rule.
			rule = GetRule(CComboBox.CComboBoxSchema, CreateDescendantOfUserClassContext("RelayActivationSection"));
			rule.Set(CComboBox.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
		}


		/// <summary>
		/// Entry point for the Salto styles. It only delegates, through CreateSaltoStyles, to the
		/// combo box control styles.
		/// </summary>
		protected virtual void SaltoTheme()
		{
			CreateSaltoStyles();
		}

		private void CreateSaltoStyles()
		{
			CreateSaltoComboboxControlStyles();
		}

		private void CreateSaltoComboboxControlStyles()
		{
			// The stack panel padding sets only the last NMargins argument to 125, with the others
			// zero. The pair box gets the two-argument form with 15 and 0.
			NThemeRule stackPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("SaltoConfigControl "));
			NThemeRule labelRule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("SaltoConfigPairBox"));
			Padding(stackPanelRule, new NMargins(0, 0, 0, 125));
			Padding(labelRule, new NMargins(15, 0));

			NThemeRule comboBoxStackPanel = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("SaltoComboboxConfigControlStackSize "));
			// Preferred width for the combo box stack panel. It is a preferred size, not pinned
			// with min and max like the other widths here.
			double	width = 400;

			comboBoxStackPanel.Set(NStackPanel.PreferredWidthProperty, width);
		}

		protected virtual void CreateScheduleTheme()
		{
			// Both symbols are narrow squares 3 wide and SmallFontSize tall, differing only in
			// color: Primary when filled, LightGrey when not. A widget switches between them by
			// swapping the ScheduleSymbolButtonColor and ScheduleSymbolButtonNoColor classes.
			NSymbol filled = NSymbol.Create(ENSymbolShape.SquareFilled, new NSize(3, SmallFontSize), ThemeColors.Primary);
			NSymbol unfilled =											 NSymbol.Create(ENSymbolShape.SquareFilled, new NSize(3, SmallFontSize), ThemeColors.LightGrey);


			NThemeRule rule = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("ScheduleSymbolButtonColor"));
			rule.Set(NSymbolBox.SymbolProperty, filled);

			rule = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("ScheduleSymbolButtonNoColor"));
			rule.Set(NSymbolBox.SymbolProperty, unfilled);
			// Buttons that are children of a ScheduleSymbolButton get a white background and a
			// 1-unit Primary border. Their size is fixed at 22 wide by H2Size tall.
			rule = GetRule(NButtonBase.NButtonBaseSchema, CreateChildOfUserClassContext("ScheduleSymbolButton"));
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(NColor.White), true);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center, true);
			rule.Set(NWidget.PaddingProperty, new NMargins(1), true);
			rule.Set(NWidget.MinWidthProperty, 22d);
			rule.Set(NWidget.MaxWidthProperty, 22d);
			rule.Set(NWidget.MinHeightProperty, H2Size, true);
			rule.Set(NWidget.MaxHeightProperty, H2Size, true);
			rule.Set(NWidget.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary, 0, 0));
			rule.Set(NWidget.BorderThicknessProperty, new NMargins(1));

			rule = GetRule(NPairBox.NPairBoxSchema, CreateUserClassContext("ScheduleTablePairBox"));
			rule.Set(NPairBox.SpacingProperty, 5d);

			// Body cell widths: first 200, second 138, third to fifth 95 * facot. The header
			// section rules further down repeat exactly these widths, so header and body columns
			// stay aligned.
			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFirstCellSection"));
			rule.Set(NWidget.MinWidthProperty, 200d, true);
			rule.Set(NWidget.MaxWidthProperty, 200d, true);
			

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableSecondCellSection"));
			rule.Set(NWidget.MinWidthProperty, 138d, true);
			rule.Set(NWidget.MaxWidthProperty, 138d, true);

			// Scale for the narrow columns. With 0.615, 95 * 0.615 = 58.425, so the five columns
			// total 200 + 138 + 3 * 58.425 = 513.275.
			double facot = 0.615;

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableThirdCellSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFourthCellSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFifthCellSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFirstHeaderSection"));
			rule.Set(NWidget.MinWidthProperty, 200d, true);
			rule.Set(NWidget.MaxWidthProperty, 200d, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableSecondHeaderSection"));
			rule.Set(NWidget.MinWidthProperty, 138d, true);
			rule.Set(NWidget.MaxWidthProperty, 138d, true);
			// Only the second header gets a border, a LighterGrey line of thickness 1 on the first
			// side given to NMargins. The other header sections set their border thickness to
			// zero.
			rule.Set(NWidget.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey),
				true);
			rule.Set(NWidget.BorderThicknessProperty, new NMargins(1, 0, 0, 0), true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableThirdHeaderSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			// The third to fifth headers are shaded DarkGrey, Grey and LightGrey in order. The
			// main table cells at the end repeat this sequence.
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);


			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFourthHeaderSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.Grey), true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleTableFifthHeaderSection"));
			rule.Set(NWidget.MinWidthProperty, 95 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 95 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);

			// Centers any widget that is a child of a table cell, in a row, in a section, inside
			// ScheduleTableBodyContent.
			NThemingContext childofTableSection = CreateUserClassContext("ScheduleTableBodyContent");
			rule = GetRule(NWidget.NWidgetSchema,
				CreateChildOfTypeContext(CTableCell.CTableCellSchema),
				CreateChildOfTypeContext(CTableRow.CTableRowSchema),
				CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
				childofTableSection);
			rule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			rule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);


			NThemingContext childOfHeader = CreateUserClassContext("ScheduleTableHeaderContent");
			// Uses the same four-context shape as the body rule, with InParentContext in place of
			// the typed steps. Widgets under ScheduleTableHeaderContent get white text, which
			// reads on the grey header fills.
			rule = GetRule(NWidget.NWidgetSchema,
				InParentContext,
				InParentContext,
				InParentContext,
				childOfHeader);
			TextFill(rule, NColor.White);
			// facot is reassigned here, so the main table cells are 100 * 0.8 = 80 wide. A narrow
			// column rule moved below this line would silently shrink from 58.425 to 76.
			facot = 0.8;
			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleMainTableFirstCellSection"));
			rule.Set(NWidget.MinWidthProperty, 100 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 100 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleMainTableSecondCellSection"));
			rule.Set(NWidget.MinWidthProperty, 100 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 100 * facot, true);
			rule.Set(NWidget.PaddingProperty, NMargins.Zero, true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.Grey), true);

			rule = GetRule(CTableCell.CTableCellSchema,
				CreateUserClassContext("ScheduleMainTableThirdCellSection"));
			rule.Set(NWidget.MinWidthProperty, 100 * facot, true);
			rule.Set(NWidget.MaxWidthProperty, 100 * facot, true);
			// Unlike the first two main table cells, which have zero padding, the third gets
			// horizontal padding of 10.
			rule.Set(NWidget.PaddingProperty, new NMargins(10, 0), true);
			rule.Set(NWidget.BorderThicknessProperty, NMargins.Zero, true);
			rule.Set(NWidget.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);
		}
		#endregion
	}

}
