/*
 * Builds the look of the access level screen inside a Nevron NOV theme derived from
 * NWindows8Theme. One method turns user class names into theming contexts, gets a rule for a
 * widget schema under those contexts, and sets box, placement, fill and font values on it. Day,
 * weekend, holiday and floor group cells share one fixed width, so header and body columns line
 * up. List box items, labels and image boxes get extra rules for the hover and selected states. A
 * widget takes a look only when it carries the matching user class name, so renaming a string here
 * drops that style from any widget that uses the old name.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		#region Theme Creation

		/// <summary>
		/// Registers every access level rule in one pass and returns nothing, because the rules are
		/// kept by the theme through GetRule. It is virtual, so a derived theme can override it to
		/// change or add rules. Contexts are plain values built before the rules that use them, and
		/// one context, such as floorGroupListBoxItemContext, is reused across several rules.
		/// </summary>
		protected virtual void CreateAccessLevelTheme()
		{
			// Both contexts are made here but used only much further down, for the title container
			// border and the table label font.
			NThemingContext scheduleTitleContainerAccessLevel = CreateUserClassContext("AccessLevelViewTitleContainer");
			NThemingContext labelAccessLevelTableAccessItemBody = CreateUserClassContext("AccessLevelTableLabel");

			//Access Item
			NThemingContext tableCellAccessItemBody = CreateUserClassContext("AccessLevelTableAccessItemBodyCell");
			// Setting MinWidth and MaxWidth to the same 126.075 pins the access item column to
			// that exact width, so it cannot grow or shrink with its content.
			NThemeRule cellTableAccessItemBody = GetRule(CTableCell.CTableCellSchema, tableCellAccessItemBody);
			cellTableAccessItemBody.Set(NBoxElement.MinWidthProperty, 126.075, true);
			cellTableAccessItemBody.Set(NBoxElement.MaxWidthProperty, 126.075, true);

			// The same min equals max pattern pins the information checkbox column at 110.7.
			NThemingContext tableCellInformationCheckbox = CreateUserClassContext("AccessLevelTableInformationBodyCell");
			NThemeRule cellTableInformationCheckbox = GetRule(CTableCell.CTableCellSchema, tableCellInformationCheckbox);
			cellTableInformationCheckbox.Set(NBoxElement.MinWidthProperty, 110.7, true);
			cellTableInformationCheckbox.Set(NBoxElement.MaxWidthProperty, 110.7, true);

			//Door combobox
			NThemingContext tableCellScheduleItemBody = CreateUserClassContext("AccessLevelTableDoorComboBoxBodyCell");
			// The door combobox column is pinned at 242.92499999999998, the widest fixed table
			// column in this method.
			NThemeRule cellTableScheduleItemBody = GetRule(CTableCell.CTableCellSchema, tableCellScheduleItemBody);
			cellTableScheduleItemBody.Set(NBoxElement.MinWidthProperty, 242.92499999999998, true);
			cellTableScheduleItemBody.Set(NBoxElement.MaxWidthProperty, 242.92499999999998, true);

			//Define Column Widths for Days, Weekends and Holidays
			NThemingContext tableHeaderCellContainer = CreateUserClassContext("AccessLevelTableHeaderCell");
			// Generic header cells only lose their border and get no fixed width, unlike the
			// weekday, weekend and holiday header cells below.
			NThemeRule cellTableHeaderCellContainer = GetRule(CTableCell.CTableCellSchema, tableHeaderCellContainer);
			cellTableHeaderCellContainer.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);

			// The three header variants share width 58.425, zero border and zero padding. They
			// differ only in fill, DarkGrey for weekdays, Grey for weekends and LightGrey for
			// holidays, so the column groups are told apart by shade.
			NThemingContext tableDaytHeaderCellContainer = CreateUserClassContext("AccessLevelTableWeekDayHeaderCell");
			NThemeRule cellTableDaytHeaderCellContainer = GetRule(CTableCell.CTableCellSchema, tableDaytHeaderCellContainer);
			cellTableDaytHeaderCellContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellTableDaytHeaderCellContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellTableDaytHeaderCellContainer.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);
			cellTableDaytHeaderCellContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
			cellTableDaytHeaderCellContainer.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey), true);

			NThemingContext tableWeekendHeaderCellContainer = CreateUserClassContext("AccessLevelTableWeekendHeaderCell");
			NThemeRule cellTableWeekendHeaderCellContainer = GetRule(CTableCell.CTableCellSchema, tableWeekendHeaderCellContainer);
			cellTableWeekendHeaderCellContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellTableWeekendHeaderCellContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellTableWeekendHeaderCellContainer.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);
			cellTableWeekendHeaderCellContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
			cellTableWeekendHeaderCellContainer.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Grey), true);

			NThemingContext tablePublicHolidayHeaderCellContainer = CreateUserClassContext("AccessLevelTableHolidayHeaderCell");
			NThemeRule cellTablePublicHolidayHeaderCellContainer = GetRule(CTableCell.CTableCellSchema, tablePublicHolidayHeaderCellContainer);
			cellTablePublicHolidayHeaderCellContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellTablePublicHolidayHeaderCellContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellTablePublicHolidayHeaderCellContainer.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero, true);
			cellTablePublicHolidayHeaderCellContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);
			cellTablePublicHolidayHeaderCellContainer.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey), true);

			// Weekday, weekend, holiday and floor group body cells reuse the 58.425 width of the
			// header cells, so each body column stays under its header. Changing one of these
			// widths without the others breaks that alignment. Unlike the headers, they set no
			// border thickness and no fill.
			NThemingContext weekDayContainer = CreateUserClassContext("AccessLevelTableWeekDayBodyCell");
			NThemeRule cellWeekDayContainer = GetRule(CTableCell.CTableCellSchema, weekDayContainer);
			cellWeekDayContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellWeekDayContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellWeekDayContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

			NThemingContext weekendContainer = CreateUserClassContext("AccessLevelTableWeekendBodyCell");
			NThemeRule cellWeekendContainer = GetRule(CTableCell.CTableCellSchema, weekendContainer);
			cellWeekendContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellWeekendContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellWeekendContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

			NThemingContext holiayContainer = CreateUserClassContext("AccessLevelTableHolidayBodyCell");
			NThemeRule cellHolidayContainer = GetRule(CTableCell.CTableCellSchema, holiayContainer);
			cellHolidayContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellHolidayContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellHolidayContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

			NThemingContext floorGroupContainer = CreateUserClassContext("AccessLevelTableFloorGroupBodyCell");
			NThemeRule cellfloorGroupContainer = GetRule(CTableCell.CTableCellSchema, floorGroupContainer);
			cellfloorGroupContainer.Set(NBoxElement.MinWidthProperty, 58.425, true);
			cellfloorGroupContainer.Set(NBoxElement.MaxWidthProperty, 58.425, true);
			cellfloorGroupContainer.Set(NBoxElement.PaddingProperty, NMargins.Zero, true);

			// This rule matches a cell only through its ancestry: a child of a row, that row a
			// child of a section, under the element with class AccessLevelTableBody. Cells outside
			// such a body do not get the 39 minimum height.
			NThemingContext tableRowBody = CreateChildOfTypeContext(CTableRow.CTableRowSchema);
			NThemingContext tableSectionBody = CreateChildOfTypeContext(CTableSection.CTableSectionSchema);
			NThemingContext tableBody = CreateUserClassContext("AccessLevelTableBody");
			NThemeRule cellTableBody = GetRule(CTableCell.CTableCellSchema, tableRowBody, tableSectionBody, tableBody);
			cellTableBody.Set(NBoxElement.MinHeightProperty, 39d);

			// The two rectangle symbol panels are both 15 high and differ only in fill, Primary or
			// PrimaryDarker, so a widget switches between the two looks by changing its class.
			NThemingContext rectangleSymbol = CreateUserClassContext("AccessLevelRectangleSymbol");
			NThemeRule rectangleSymbolTheme = GetRule(NUserPanel.NUserPanelSchema, rectangleSymbol);
			rectangleSymbolTheme.Set(NBoxElement.HeightProperty, 15d);
			rectangleSymbolTheme.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));

			NThemingContext rectangleSymbolAlternate = CreateUserClassContext("AccessLevelRectangleSymbolAlternate");
			NThemeRule rectangleSymbolAlternateTheme = GetRule(NUserPanel.NUserPanelSchema, rectangleSymbolAlternate);
			rectangleSymbolAlternateTheme.Set(NBoxElement.HeightProperty, 15d);
			rectangleSymbolAlternateTheme.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

			// Special Class for the Time Watcher
			NThemingContext userPanel = CreateUserClassContext("AccessLevelTimeWatcher");
			NThemeRule userPanelTheme = GetRule(NUserPanel.NUserPanelSchema, userPanel);
			userPanelTheme.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDarker));

			NThemingContext floorGroupListBoxContext = CreateUserClassContext("AccessLevelFloorGroupListBox");
			// Unlike the context above, this one matches elements whose parent carries the list
			// box class. The item rules below use it to reach only the items inside that list box.
			NThemingContext floorGroupListBoxItemContext = CreateChildOfUserClassContext("AccessLevelFloorGroupListBox");
			
			NThemeRule schduleFloorGroupListBoxRule = GetRule(NListBox.NListBoxSchema, floorGroupListBoxContext);
			schduleFloorGroupListBoxRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
			// Min and max both equal SideBarWidth, the same width given to the door view list box
			// panel further down, so the floor group list and that panel are equally wide.
			schduleFloorGroupListBoxRule.Set(NBoxElement.MinWidthProperty, SideBarWidth);
			schduleFloorGroupListBoxRule.Set(NBoxElement.MaxWidthProperty, SideBarWidth);
			schduleFloorGroupListBoxRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
			schduleFloorGroupListBoxRule.Set(NBoxElement.PaddingProperty, NMargins.Zero);
			schduleFloorGroupListBoxRule.Set(NWidget.MarginsProperty, new NMargins(0, 2, 0, 0));
						
			// Items match only when they sit in the item collection under the floor group list
			// box; items in other list boxes keep the default look.
			NThemeRule schduleFloorGroupListBoxItemRule = GetRule(NListBoxItem.NListBoxItemSchema, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext);
			schduleFloorGroupListBoxItemRule.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
			schduleFloorGroupListBoxItemRule.Set(NWidget.MarginsProperty, NMargins.Zero);
			schduleFloorGroupListBoxItemRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);

			// Hover and selected both fill the item with Primary. The item labels rest with
			// Primary text, so the label rules for these same states switch the text to white;
			// without them the text would vanish against the fill.
			GetRule(NListBoxItem.NListBoxItemSchema, IsMouseOverState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);
			GetRule(NListBoxItem.NListBoxItemSchema, IsSelectedState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary), true);

			// An image box with class AccessLevelFloorGroupDoorViewSymbol takes ImageState.State3
			// when its box element context is selected. The next rule does the same on mouse over,
			// so hover and selection show the same image.
			GetRule(CImageBoxVariable.CImageBoxVariableSchema,
							CreateUserClassContext("AccessLevelFloorGroupDoorViewSymbol"),
							InParentContext,
							CreateChildOfTypeContext(NBoxElement.NBoxElementSchema),
							IsSelectedState).Set(CImageBoxVariable.ImageStateProperty, ImageState.State3);

			GetRule(CImageBoxVariable.CImageBoxVariableSchema,
							CreateUserClassContext("AccessLevelFloorGroupDoorViewSymbol"),
							InParentContext,
							CreateChildOfTypeContext(NBoxElement.NBoxElementSchema),
							IsMouseOverState).Set(CImageBoxVariable.ImageStateProperty, ImageState.State3);

			// Padding of 15 on the left and right plus a max width of 185 limit how wide a floor
			// group name can draw inside its item. Primary text and a 13 regular font are the
			// resting look that the two state rules below override.
			NThemeRule nLabelFloorGroupListBoxItemRule = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext);
			nLabelFloorGroupListBoxItemRule.Set(NBoxElement.PaddingProperty, new NMargins(15, 0, 15, 0));
			nLabelFloorGroupListBoxItemRule.Set(NBoxElement.MaxWidthProperty, 185d);
			nLabelFloorGroupListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), true);
			DefaultFont(nLabelFloorGroupListBoxItemRule, 13d, ENFontStyle.Regular, true);

			// On mouse over only the text fill changes to white; padding, width and font stay from
			// the resting rule.
			nLabelFloorGroupListBoxItemRule = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsMouseOverState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext);
			nLabelFloorGroupListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);

			// The selected state gets the same white text as hover, matching the Primary fill set
			// on the selected item.
			nLabelFloorGroupListBoxItemRule = GetRule(NLabel.NLabelSchema, CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema), IsSelectedState, CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema), floorGroupListBoxItemContext);
			nLabelFloorGroupListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);

			// The title container gets a gray border, but the thickness of 0, 0, 0, 1 draws only a
			// one unit line along its bottom edge.
			NThemeRule scheduleTitleContainerAccessLevelTheme = GetRule(NStackPanel.NStackPanelSchema, scheduleTitleContainerAccessLevel);
			scheduleTitleContainerAccessLevelTheme.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Gray));
			scheduleTitleContainerAccessLevelTheme.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 0, 1));

			// H1 labels whose parent is the title container get NormalFontSize as top padding and
			// 15 on the left and bottom.
			GetRule(CH1Label.CH1LabelSchema, CreateChildOfUserClassContext("AccessLevelViewTitleContainer")).Set(NBoxElement.PaddingProperty, new NMargins(15, NormalFontSize, 0, 15));

			NThemeRule labelScheduleTableItemBodyRule = GetRule(NLabel.NLabelSchema, labelAccessLevelTableAccessItemBody);
			// The table label font size comes from SystemXSmallSpacing, a spacing value used here
			// as a size.
			DefaultFont(labelScheduleTableItemBodyRule, SystemXSmallSpacing, ENFontStyle.Regular, false);

		    // Both symbols share one shape and a 15 by 15 size and differ only in colour,
		    // LightGrey for disabled and White for enabled. The two symbol box rules below give
		    // both the same grey border of thickness 1, so only the symbol colour tells the states
		    // apart.
		    NSymbol disabledSymbol = NSymbol.Create((ENSymbolShape)25, new NSize(15, 15), ThemeColors.LightGrey);
		    NSymbol enabledSymbol = NSymbol.Create((ENSymbolShape)25, new NSize(15, 15), NColor.White);

		    NThemeRule accessLevelFloorGroupSymbolDisable = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("AccessLevelFloorGroupSymbolDisable"));
            accessLevelFloorGroupSymbolDisable.Set(NSymbolBox.SymbolProperty, disabledSymbol);
            accessLevelFloorGroupSymbolDisable.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Grey), 2, 2));
            accessLevelFloorGroupSymbolDisable.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

            NThemeRule accessLevelFloorGroupSymbolEnable = GetRule(NSymbolBox.NSymbolBoxSchema, CreateUserClassContext("AccessLevelFloorGroupSymbolEnable"));
            accessLevelFloorGroupSymbolEnable.Set(NSymbolBox.SymbolProperty, enabledSymbol);
            accessLevelFloorGroupSymbolEnable.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(new NColorFill(ThemeColors.Grey), 2, 2));
            accessLevelFloorGroupSymbolEnable.Set(NBoxElement.BorderThicknessProperty, new NMargins(1));

			// The floor group container is centered on both axes rather than filling its cell.
			NThemeRule schugleGroupContainerTheme = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AccessLevelFloorGroupContainer"));
			schugleGroupContainerTheme.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			schugleGroupContainerTheme.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);

			GetRule(NUserPanel.NUserPanelSchema, CreateUserClassContext("AccessLevelSelectedRowSymbol")).Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Primary));

			// The schedule combobox is at least 365 wide and centered both ways in whatever space
			// its parent gives it.
			NThemeRule cbSchedules = GetRule(CComboBox.CComboBoxSchema, CreateUserClassContext("AccessLevelScheduleComboBox"));
			cbSchedules.Set(NBoxElement.MinWidthProperty, 365d);
			cbSchedules.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			cbSchedules.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);

			// Section buttons whose parent has class AccessLevelLeftButtonGroup are pinned to
			// SystemXLargeSpacing high and 79 wide, because min and max are equal on both axes.
			NThemeRule buttonRule = GetRule(CSectionButton.CSectionButtonSchema, CreateChildOfUserClassContext("AccessLevelLeftButtonGroup"));
			buttonRule.Set(NBoxElement.MinHeightProperty, SystemXLargeSpacing, true);
			buttonRule.Set(NBoxElement.MaxHeightProperty, SystemXLargeSpacing, true);
			buttonRule.Set(NBoxElement.MinWidthProperty, 79d, true);
			buttonRule.Set(NBoxElement.MaxWidthProperty, 79d, true);

			NThemeRule labelButtonRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("AccessLevelLeftButtonGroupFont"));
			DefaultSemiBoldFont(labelButtonRule, SystemXSmallSpacing, ENFontStyle.Regular, false);

			// The no results message uses DarkGrey text at NormalFontSize with 15 of top padding
			// to set it below the content above it.
			NThemeRule labelDoorGroupContentMessage = GetRule(NLabel.NLabelSchema, CreateUserClassContext("AccessLevelNoResults"));
			labelDoorGroupContentMessage.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.DarkGrey));
			labelDoorGroupContentMessage.Set(NBoxElement.PaddingProperty, new NMargins(0, 15, 0, 0));
			DefaultFont(labelDoorGroupContentMessage, NormalFontSize, ENFontStyle.Regular, true);

			//Vertical navigation sidebar individual items
			NThemingContext labelDoorViewListBoxItem = CreateUserClassContext("AccessLevelDoorViewListBoxLabel");
			// Resting look for door view labels: bold NormalFontSize, Primary text, left padding
			// of SystemMediumSpacing and a max width of 185, the same limit as the floor group
			// labels.
			NThemeRule labelDoorViewListBoxItemRule = GetRule(NLabel.NLabelSchema, labelDoorViewListBoxItem);
			labelDoorViewListBoxItemRule.Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, 0, 0, 0));
			DefaultFont(labelDoorViewListBoxItemRule, NormalFontSize, ENFontStyle.Bold, true);
			labelDoorViewListBoxItemRule.Set(NWidget.MarginsProperty, new NMargins(5, 5, 0, 5));
			labelDoorViewListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(ThemeColors.Primary), true);
			labelDoorViewListBoxItemRule.Set(NBoxElement.MaxWidthProperty, 185d, true);

			// first child
			labelDoorViewListBoxItemRule = GetRule(NLabel.NLabelSchema,
							labelDoorViewListBoxItem,
							IsFirstChildState,
							CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
							CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema),
							IsMouseOverState,
							CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema));
			labelDoorViewListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);

			// This is the selected state counterpart of the hover rule above, with the same first
			// child chain, and it also sets the bold NormalFontSize font for that label.
			labelDoorViewListBoxItemRule = GetRule(NLabel.NLabelSchema,
							labelDoorViewListBoxItem,
							IsFirstChildState,
							CreateChildOfTypeContext(NStackPanel.NStackPanelSchema),
							CreateChildOfTypeContext(NListBoxItem.NListBoxItemSchema),
							IsSelectedState,
							CreateChildOfTypeContext(NListBoxItemCollection.NListBoxItemCollectionSchema));
			labelDoorViewListBoxItemRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White), true);
			DefaultFont(labelDoorViewListBoxItemRule, NormalFontSize, ENFontStyle.Bold, true);

			// The top panel of the left control gets an even 15 of padding on all four sides.
			NThemeRule AccessLevelMainleftSideBarTopPanel = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AccessLevelLeftControlTopPanel"));
			AccessLevelMainleftSideBarTopPanel.Set(NBoxElement.PaddingProperty, new NMargins(15, 15, 15, 15));
			
			//Vertical navigation sidebar
			NThemeRule verticalSideBarScheduleType = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AccessLevelDoorViewListBoxPanel"));
			// The panel shares SideBarWidth with the floor group list box. Its right padding of
			// SmallFontSize keeps its content off the right edge.
			verticalSideBarScheduleType.Set(NBoxElement.MinWidthProperty, SideBarWidth);
			verticalSideBarScheduleType.Set(NBoxElement.MaxWidthProperty, SideBarWidth);
			verticalSideBarScheduleType.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, SmallFontSize, 0));

			// Resting size and placement of the door view symbol, 15 wide by 14.5 high and
			// centered vertically. The state rules above change only its ImageState.
			NThemeRule floorGroupDoorViewSymbol = GetRule(CImageBoxVariable.CImageBoxVariableSchema, CreateUserClassContext("AccessLevelFloorGroupDoorViewSymbol"));
			floorGroupDoorViewSymbol.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Center);
			floorGroupDoorViewSymbol.Set(NBoxElement.PreferredHeightProperty, 14.5);
			floorGroupDoorViewSymbol.Set(NBoxElement.PreferredWidthProperty, 15d);
			
			NThemeRule buttonRightContent = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AccessLevelMainRightContent"));
			// VerticalSpacingProperty is declared on NLayoutPanel<NStackLayout, NWidget>. It puts
			// 15 between the stacked children, and Fill lets the right content column take all of
			// its vertical space.
			buttonRightContent.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, 15d);
			buttonRightContent.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);

			NThemeRule scheduleContentSection = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("AccessLevelMainTableSection"));
			// The table section uses SystemMediumSpacing between children and also fills
			// vertically.
			scheduleContentSection.Set(NLayoutPanel<NStackLayout, NWidget>.VerticalSpacingProperty, SystemMediumSpacing);
			scheduleContentSection.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);

			NThemingContext table = CreateUserClassContext("AccessLevelTableContainer");
			NThemeRule tableRule = GetRule(NStackPanel.NStackPanelSchema, table);
			tableRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 5, 0, 0));

			// Scroll content
			NThemeRule scrollContent = GetRule(NScrollContent.NScrollContentSchema, CreateUserClassContext("AccessLevelScrollContent"));
			scrollContent.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
			scrollContent.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);
			scrollContent.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
			scrollContent.Set(NBoxElement.PaddingProperty, NMargins.Zero);
			scrollContent.Set(NWidget.MarginsProperty, NMargins.Zero);
			scrollContent.Set(NInnerAdorners.WindowBackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
		}
		#endregion
	}
}
