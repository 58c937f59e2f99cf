/*
 * Builds the Nevron NOV style rules for two composite widgets. The first is an auto-complete field
 * wrapped in a stack panel tagged with a user class. The second is a calendar picker popup with
 * its header, day cells, day-of-week titles and time-selection controls. Each method gets rules
 * from GetRule, keyed by schema plus optional user-class, descendant or state contexts, and fills
 * them through the theme's helper setters. State rules such as disabled, mouse-over, checked or
 * today are added alongside the base rule for the same selector. CreateCalendarPickerTheme calls
 * CreateCalendarStyles before adding its own rules.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Globalization;
using Nevron.Nov.Layout;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{

    public partial class DefaultTheme2 : NWindows8Theme
    {
        #region Protected Methods
        /// <summary>
        /// Styles a stack panel with the "AutoCompleteContainer" user class as one rounded,
        /// bordered field. It also styles the CFSLabel, NAutoCompleteBox and inner NTextBox inside
        /// that panel, so the panel draws the frame and its children stay borderless.
        /// </summary>
        protected virtual void CreateAutoCompleteTheme()
        {
            // Each state rule below gets its own newly created border rather than mutating this
            // one. The mouse-over and active rules are the exception: they share a single border.
            var border = NBorder.CreateFilledBorder(ThemeColors.Grey);
            border.SetRadiuses(5.Px2Dip());

            // The same "AutoCompleteContainer" string is used again for the descendant context
            // further down. The panel in the UI must carry this exact user class for any of these
            // rules to match.
            var context = CreateUserClassContext("AutoCompleteContainer");
            var rule = GetRule(NStackPanel.NStackPanelSchema, context);

            rule.Set(NStackPanel.HorizontalSpacingProperty, 2d);
            HorizontalPlacementLeft(rule);
            // Min and preferred height are both SecondaryButtonSize, so the field is sized to that
            // value rather than growing with its content.
            rule.Set(NStackPanel.MinHeightProperty, SecondaryButtonSize );
            rule.Set(NStackPanel.PreferredHeightProperty, SecondaryButtonSize);
            rule.Set(NStackPanel.MinWidthProperty, 235d);
            Background(rule, NColor.White);
            Border(rule, border);
            BorderThickness(rule, new NMargins(1));
            Padding(rule, new NMargins(5, 0));

            // Disabled look: a LightGrey frame and a LightestGrey background replace the Grey
            // frame and white background of the base rule.
            rule = GetRule(NStackPanel.NStackPanelSchema, DisabledState, context);
            border = NBorder.CreateFilledBorder(ThemeColors.LightGrey);
            border.SetRadiuses(5.Px2Dip());
            Border(rule, border);
            Background(rule, ThemeColors.LightestGrey);

            // Hover and active (rule2) both reuse the same Primary-coloured rounded border object.
            rule = GetRule(NStackPanel.NStackPanelSchema, IsMouseOverState, context);
            border = NBorder.CreateFilledBorder(ThemeColors.Primary);
            border.SetRadiuses(5.Px2Dip());
            Border(rule, border);
            var rule2 = GetRule(NStackPanel.NStackPanelSchema, ActiveState, context);
            Border(rule2, border);

            var childContext = CreateDescendantOfUserClassContext("AutoCompleteContainer");

            // Both the minimum width and height are H2Size, giving the label a square slot of at
            // least that size inside the field.
            var labelRule = GetRule(CFSLabel.CFSLabelSchema, childContext);
            labelRule.Set(NLabel.MinWidthProperty, H2Size);
            labelRule.Set(NLabel.MinHeightProperty, H2Size);
            Margins(labelRule, NMargins.Zero);
            Padding(labelRule, NMargins.Zero);
            VerticalPlacementCenter(labelRule);
            TextFill(labelRule, ThemeColors.Primary);

            // When disabled, the label text drops from Primary to Primary30Percent.
            labelRule = GetRule(CFSLabel.CFSLabelSchema, childContext, DisabledState);
            TextFill(labelRule, ThemeColors.Primary30Percent);

            // The auto-complete box inside the container loses its border, background, margins and
            // padding. That way only the container's frame and fill are visible around it.
            var rule1 = GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, childContext);
            VerticalPlacementCenter(rule1);
            rule1.Set(NAutoCompleteBox.BorderThicknessProperty, NMargins.Zero);
            rule1.Set(NAutoCompleteBox.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
            Margins(rule1, NMargins.Zero);
            Padding(rule1, NMargins.Zero);

            rule1 = GetRule(NAutoCompleteBox.NAutoCompleteBoxSchema, DisabledState, childContext);
            rule1.Set(NAutoCompleteBox.BorderThicknessProperty, NMargins.Zero, true);

            // Targets only text boxes that are direct children of an NAutoCompleteBox inside the
            // container. Other text boxes in the panel keep their normal style.
            var rule3 = GetRule(NTextBox.NTextBoxSchema, InParentContext, CreateChildOfTypeContext(NAutoCompleteBox.NAutoCompleteBoxSchema), childContext);
            rule3.Set(NTextBox.HintFillProperty, new NColorFill(ThemeColors.Grey));
            rule3.Set(NTextBox.TextAlignProperty, ENContentAlignment.MiddleLeft);
            Background(rule3, NColor.Transparent);
            VerticalPlacementCenter(rule3);
            // A top padding of 2 with zero elsewhere nudges the text down slightly within the
            // field.
            Padding(rule3, new NMargins(0, 2, 0, 0));

            // Disabled inner text box: transparent fill and no border. Its -2 left margin shifts
            // it two units left against its parent, while the same top padding as the enabled rule
            // is kept.
            rule3 = GetRule(NTextBox.NTextBoxSchema, InParentContext, CreateChildOfTypeContext(NAutoCompleteBox.NAutoCompleteBoxSchema), DisabledState, childContext);
            rule3.Set(NTextBox.BackgroundFillProperty, new NColorFill(NColor.Transparent));
            rule3.Set(NTextBox.BorderThicknessProperty, NMargins.Zero, true);
            rule3.Set(NTextBox.PaddingProperty, new NMargins(0, 2, 0, 0), true);
            rule3.Set(NTextBox.MarginsProperty, new NMargins(-2, 0, 0, 0), true);
        }

        /// <summary>
        /// Adds calendar and time-picker rules after CreateCalendarStyles has run. The NCalendar,
        /// header, picker and cell rules here have no user-class context, so they apply to every
        /// such widget under this theme, not only inside the popup.
        /// </summary>
        protected virtual void CreateCalendarPickerTheme()
        {
            var headerBackground = ThemeColors.LightestGrey;
            var headerBorderColor = ThemeColors.LighterGrey;
            var highlightColor = ThemeColors.Primary;

            CreateCalendarStyles();

            // The popup panel gets a PrimaryDark strip along its top. The border thickness is 6 on
            // the top edge only and 0 elsewhere, with 5 of padding at the bottom.
            var context = CreateUserClassContext("CalendarPopup");

            var rule = GetRule(NStackPanel.NStackPanelSchema, context);
            rule.Set(NStackPanel.BackgroundFillProperty, new NColorFill(ThemeColors.LighterGrey));
            rule.Set(NStackPanel.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.PrimaryDark));
            rule.Set(NStackPanel.BorderThicknessProperty, new NMargins(0, 6.Px2Dip(), 0, 0), true);
            rule.Set(NStackPanel.PaddingProperty, new NMargins(0, 0, 0, 5.Px2Dip()), true);

            // Clears the calendar's own border, sets its background to the header colour and makes
            // its default font bold.
            var calendarRule = GetRule(NCalendar.NCalendarSchema);
            ClearBorderAndBorderThickness(calendarRule);
            Background(calendarRule, headerBackground);
            DefaultFont(calendarRule, fontStyle: ENFontStyle.Bold);
            Padding(calendarRule, new NMargins(0, 0));

            //Customize the calendar header
            var headerRule = GetRule(NCalendarHeader.NCalendarHeaderSchema);
            DefaultFont(headerRule, H1Size, ENFontStyle.Bold, false);
            Border(headerRule, CreateFilledBorder(headerBorderColor));
            // Only the bottom edge has thickness, so the header border shows as a single divider
            // line under the header.
            BorderThickness(headerRule, new NMargins(0, 0, 0, 1.Px2Dip()));
            Padding(headerRule, new NMargins(28.Px2Dip(), 15.Px2Dip()));

            // Header labels (month/year text) are drawn in the Primary highlight colour.
            var headerLabelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarHeader.NCalendarHeaderSchema));
            TextFill(headerLabelRule, highlightColor, true);

            //Customize the calendar picker background, where the current month cells are shown
            var pickerBackgroundRule = GetRule(NCalendarPicker.NCalendarPickerSchema);

            Padding(pickerBackgroundRule, new NMargins(20.Px2Dip(), 10.Px2Dip()));

            // One corner template with 3-unit inner and outer radii is defined here and copied
            // onto every corner of the cell border below.
            var pickerBorderCorner = new NBorderCorner();
            pickerBorderCorner.SetInnerRadiuses(3.Px2Dip());
            pickerBorderCorner.SetOuterRadiuses(3.Px2Dip());

            // This rounded border is reused by the today, mouse-over, highlighted and checked cell
            // rules. Only the today rule gives it a non-zero thickness (1); the others set
            // thickness to 0.
            var todayCellBorder = NBorder.CreateFilledBorder(ThemeColors.PrimaryDark);
            // Every one of the eight corner slots gets its own DeepClone of the template rather
            // than a shared instance.
            todayCellBorder.RightTopCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.RightBottomCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.BottomRightCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.TopRightCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.LeftTopCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.LeftBottomCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.TopLeftCorner = (NBorderCorner)pickerBorderCorner.DeepClone();
            todayCellBorder.BottomLeftCorner = (NBorderCorner)pickerBorderCorner.DeepClone();

            var cellRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema);
            Padding(cellRule, new NMargins(7.Px2Dip(), 0));

            HorizontalPlacementCenter(cellRule);

            // Day numbers that belong to the previous or next month are greyed out.
            var labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema), IsFromPrevMonthState);
            TextFill(labelRule, ThemeColors.Grey, true);

            labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema), IsFromNextMonthState);
            TextFill(labelRule, ThemeColors.Grey, true);

            // All other day labels use DarkestGrey; the state-specific label rules that follow
            // override this colour.
            labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema));
            TextFill(labelRule, ThemeColors.DarkestGrey, true);

            //The cell of the current date

            var todayRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema, IsTodayCellInHighlightTodayCalendarContext);
            // Today's cell is outlined with the rounded 1-unit PrimaryDark border on a transparent
            // fill.
            todayRule.Set(NCalendarPickerCell.BorderProperty, todayCellBorder, true);
            todayRule.Set(NCalendarPickerCell.BorderThicknessProperty, new NMargins(1.Px2Dip()), true);
            todayRule.Set(NCalendarPickerCell.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);

            // Today's number is drawn in PrimaryDark to match its outline.
            labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema), IsTodayCellInHighlightTodayCalendarContext);
            TextFill(labelRule, ThemeColors.PrimaryDark, true);

            // When today is also checked, its fill becomes PrimaryDark like any other checked
            // cell.
            todayRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema, CheckedState, IsTodayCellInHighlightTodayCalendarContext);
            todayRule.Set(NCalendarPickerCell.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);

            //The state of the day - MouseOver
            var stateRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema, IsMouseOverState);
            // Mouse-over cells get a PrimaryLight fill with no border thickness.
            stateRule.Set(NCalendarPickerCell.BorderProperty, todayCellBorder, true);
            stateRule.Set(NCalendarPickerCell.BorderThicknessProperty, new NMargins(0), true);
            stateRule.Set(NCalendarPickerCell.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryLight));

            // The state of the day - Highlighted
            var highlightRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema, IsHighlightedState);
            // Highlighted cells get the same PrimaryLight fill and zero border thickness as
            // mouse-over.
            highlightRule.Set(NCalendarPickerCell.BorderProperty, todayCellBorder, true);
            highlightRule.Set(NCalendarPickerCell.BorderThicknessProperty, new NMargins(0), true);
            highlightRule.Set(NCalendarPickerCell.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryLight));

            //The state of the day - Checked
            var checkedRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema, CheckedState);
            checkedRule.Set(NCalendarPickerCell.BorderProperty, todayCellBorder, true);
            checkedRule.Set(NCalendarPickerCell.BorderThicknessProperty, new NMargins(0), true);
            // A checked day is filled with PrimaryDark.
            checkedRule.Set(NCalendarPickerCell.BackgroundFillProperty, new NColorFill(ThemeColors.PrimaryDark), true);

            labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema), CheckedState);
            TextFill(labelRule, NColor.White, true);

            // Without this combined rule, today's PrimaryDark label text would sit on the
            // PrimaryDark checked fill and be unreadable. This rule makes it white like other
            // checked days.
            labelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NCalendarPickerCell.NCalendarPickerCellSchema), CheckedState, IsTodayCellInHighlightTodayCalendarContext);
            TextFill(labelRule, NColor.White, true);


            //The title of the days of the week displayed above the month cells

            var dayOfWeekHeaderRule = GetRule(NDayOfWeekHeader.NDayOfWeekHeaderSchema);
            // Weekday titles are grey and centred over their columns.
            TextFill(dayOfWeekHeaderRule, ThemeColors.Grey, true);
            HorizontalPlacementCenter(dayOfWeekHeaderRule);

            var cellSizeRule = GetRule(NCalendarPickerCell.NCalendarPickerCellSchema);
            // Each day cell is at least 37 wide and 24 high, with 3 units of horizontal margin on
            // each side.
            cellSizeRule.Set(NWidget.MinWidthProperty, 37.Px2Dip());
            cellSizeRule.Set(NWidget.MinHeightProperty, 24.Px2Dip());
            cellSizeRule.Set(NWidget.MarginsProperty, new NMargins(3.Px2Dip(), 0.Px2Dip()));

            // Labels inside table picker cells are aligned left.
            var tablePickerHeaderLabelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NTablePickerCell.NTablePickerCellSchema));
            tablePickerHeaderLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left, true);

            var timePickerPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TimePickerPanel"));
            // The gap between time-picker controls equals SmallFontSize. The panel sits top-left
            // on a white background with 20 units of padding on every side.
            timePickerPanelRule.Set(NStackPanel.HorizontalSpacingProperty,SmallFontSize);
            timePickerPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            timePickerPanelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            Background(timePickerPanelRule, NColor.White);
            Padding(timePickerPanelRule, new NMargins(20.Px2Dip(), 20.Px2Dip()));

            // The variable is reused here for the labels inside the "TimePickerPanel" panel, which
            // are drawn in DarkestGrey.
            timePickerPanelRule = GetRule(NLabel.NLabelSchema, CreateDescendantOfUserClassContext("TimePickerPanel"));
            TextFill(timePickerPanelRule, ThemeColors.DarkestGrey, true);

            var comboBoxRule = GetRule(Controls.CComboBox.CComboBoxSchema, CreateUserClassContext("CalendarPeriodComboBox"));
            // Min and max width are both 50, fixing the period combo box at exactly 50 wide.
            comboBoxRule.Set(NComboBox.MinWidthProperty, 50d);
            comboBoxRule.Set(NComboBox.MaxWidthProperty, 50d);

            var numericUpdDownRule = GetRule(NNumericUpDown.NNumericUpDownSchema, CreateUserClassContext("CalendarNumericUpDown"));
            // The numeric up-down is likewise fixed at exactly 50 wide.
            numericUpdDownRule.Set(NUpDown.MinWidthProperty, 50d);
            numericUpdDownRule.Set(NUpDown.MaxWidthProperty, 50d);

            // The time selector holder is white and aligned to the right of its parent.
            var timeSelectorContentHolderRule = GetRule(NContentHolder.NContentHolderSchema, CreateUserClassContext("TimeSelectorContentHolder"));
            timeSelectorContentHolderRule.Set(NContentHolder.BackgroundFillProperty, new NColorFill(NColor.White));
            timeSelectorContentHolderRule.Set(NContentHolder.HorizontalPlacementProperty, ENHorizontalPlacement.Right);
        }

        #endregion
    }
}
