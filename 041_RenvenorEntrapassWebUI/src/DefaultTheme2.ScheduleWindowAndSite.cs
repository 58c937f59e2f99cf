/*
 * Registers the styling rules for the schedule window and for the site pages of the DefaultTheme2
 * theme. Each step asks GetRule for a rule keyed by a widget schema plus one or more contexts,
 * then sets property values on it. The contexts are user class names, parent/child chains or
 * child-position states. Many rules set the same value for minimum and maximum width or height,
 * which fixes that size whatever the content asks for. The methods share no state of their own,
 * only the theme's rules and size constants such as SmallFontSize, H2Size and the system spacings.
 */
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
        #region Protected

        /// <summary>
        /// Builds every schedule window rule: the outer containers, the filter column, the header
        /// section, the colored time-table cells, the body and header table cells, and the footer
        /// with its OK/Cancel control. It is virtual, so a derived theme can replace or extend
        /// these rules.
        /// </summary>
        protected virtual void CreateScheduleWindowTheme()
        {
            // These contexts are created once and reused below wherever the same user class
            // appears in more than one rule.
            NThemingContext schedulewindowMainContainer = CreateUserClassContext("ScheduleWindowMainContainer");
            NThemingContext schedulewindowContentContainer = CreateUserClassContext("ScheduleWindowContentContainer");
            NThemingContext schedulewindowFilterDockContainer = CreateUserClassContext("ScheduleWindowFilterDockContainer");
            NThemingContext schedulewindowFilterContainer = CreateUserClassContext("ScheduleWindowFilterContainer");
            NThemingContext scheduleHeaderSection = CreateUserClassContext("ScheduleHeaderSection");
            NThemingContext schedulewindowButtonContainer = CreateUserClassContext("ScheduleWindowButtonContainer");
            // This context matches the "ScheduleWindowTableHeader" user class. Below it scopes the
            // rule that widens the header table's selected cell, the same way the body table's
            // cell is widened.
            NThemingContext schedulewindowSaveButton = CreateUserClassContext("ScheduleWindowTableHeader");
            NThemingContext schedulewindowListBodyPanel = CreateUserClassContext("ScheduleWindowTableBody");
            NThemingContext schedulewindowListPanel = CreateUserClassContext("ScheduleWindowTableBodyScrollSection");
            NThemingContext schedulewindowFilterList = CreateChildOfUserClassContext("ScheduleWindowFilterList");

            // Only horizontal spacing is set, so the main container's children are spaced apart
            // side by side by SystemLargeSpacing.
            GetRule(NStackPanel.NStackPanelSchema, schedulewindowMainContainer).Set(NStackPanel.HorizontalSpacingProperty, SystemLargeSpacing);


            var schedulewindowContentContainerRule = GetRule(NStackPanel.NStackPanelSchema, schedulewindowContentContainer);
            // Equal min and max values fix the content column at exactly 732 units wide.
            schedulewindowContentContainerRule.Set(NBoxElement.MaxWidthProperty, 732d);
            schedulewindowContentContainerRule.Set(NBoxElement.MinWidthProperty, 732d);
            
            var scheduleHeaderSectionContainerRule = GetRule(NStackPanel.NStackPanelSchema, scheduleHeaderSection);
            // The thickness (0, 0, 0, 1) keeps only the bottom edge of the gray border, which
            // leaves a single divider line under the header section.
            scheduleHeaderSectionContainerRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Gray));
            scheduleHeaderSectionContainerRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 0, 1));
            // Only the third margin is nonzero, which puts H2Size of space on that one side of the
            // header section.
            scheduleHeaderSectionContainerRule.Set(NWidget.MarginsProperty, new NMargins(0,0,H2Size,0));

            // The InParentContext step between the first-child state and the header class makes
            // this rule match a different arrangement than the similar first-child rule further
            // down. Both rules set padding.
            GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, InParentContext, scheduleHeaderSection).Set(NBoxElement.PaddingProperty, new NMargins(15, NormalFontSize, 0, 13));//scheduleHeaderSection



            // The dock-panel and stack-panel filter containers get the same values: 217 wide, 15
            // vertical spacing, 15 top padding and a one-unit gray border on one side only. The
            // filter column therefore looks the same whichever panel type is used.
            var schedulewindowFilterDockContainerRule = GetRule(NDockPanel.NDockPanelSchema, schedulewindowFilterDockContainer);
            schedulewindowFilterDockContainerRule.Set(NDockPanel.VerticalSpacingProperty, 15d);
            schedulewindowFilterDockContainerRule.Set(NBoxElement.MinWidthProperty, 217d);
            schedulewindowFilterDockContainerRule.Set(NBoxElement.MaxWidthProperty, 217d);
            schedulewindowFilterDockContainerRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Gray));
            // Thickness (0, 0, 1, 0) keeps only one side edge of the border, drawing the divider
            // between the filter column and the content.
            schedulewindowFilterDockContainerRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 1, 0));
            schedulewindowFilterDockContainerRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 15, 0, 0));

            var schedulewindowFilterContainerRule = GetRule(NStackPanel.NStackPanelSchema, schedulewindowFilterContainer);
            schedulewindowFilterContainerRule.Set(NStackPanel.VerticalSpacingProperty, 15d);
            schedulewindowFilterContainerRule.Set(NBoxElement.MinWidthProperty, 217d);
            schedulewindowFilterContainerRule.Set(NBoxElement.MaxWidthProperty, 217d);
            schedulewindowFilterContainerRule.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(NColor.Gray));
            schedulewindowFilterContainerRule.Set(NBoxElement.BorderThicknessProperty, new NMargins(0, 0, 1, 0));
            schedulewindowFilterContainerRule.Set(NBoxElement.PaddingProperty, new NMargins(0, 15, 0, 0));

            // The autocomplete box container gets H2Size of padding on both sides, no top padding
            // and 13 at the bottom.
            GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ScheduleWindowAutoCompleteBoxContainer")).Set(NBoxElement.PaddingProperty, new NMargins(H2Size, 0, H2Size, 13));

            // Without the InParentContext step, this first-child rule has a shorter selector than
            // the one above, and it pads with SystemMediumSpacing on a single side.
            GetRule(NStackPanel.NStackPanelSchema, IsFirstChildState, scheduleHeaderSection).Set(NBoxElement.PaddingProperty, new NMargins(0, 0, SystemMediumSpacing, 0));//scheduleHeaderSection

            // Every "ScheduleTableCells" cell is fixed at 70 wide with no padding, so the cells
            // line up in equal columns.
            var sheduleTableRow = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("ScheduleTableCells"));
            sheduleTableRow.Set(NBoxElement.MinWidthProperty, 70d);
            sheduleTableRow.Set(NBoxElement.MaxWidthProperty, 70d);
            sheduleTableRow.Set(NBoxElement.PaddingProperty, NMargins.Zero);

            // The three cell-section classes share the fixed 70 width and a zero border. They
            // differ in background, dark grey, grey and light grey, which tells the three kinds of
            // cell apart.
            var sheduleTableRow1 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("ScheduleWindowTableFirstCellSection"));
            sheduleTableRow1.Set(NBoxElement.MinWidthProperty, 70d);
            sheduleTableRow1.Set(NBoxElement.MaxWidthProperty, 70d);
            sheduleTableRow1.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            sheduleTableRow1.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
            sheduleTableRow1.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.DarkGrey));

            var sheduleTableRow2 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("ScheduleWindowTableSecondCellSection"));
            sheduleTableRow2.Set(NBoxElement.MinWidthProperty, 70d);
            sheduleTableRow2.Set(NBoxElement.MaxWidthProperty, 70d);
            sheduleTableRow2.Set(NBoxElement.PaddingProperty, NMargins.Zero);
            sheduleTableRow2.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
            sheduleTableRow2.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.Grey));

            var sheduleTableRow3 = GetRule(CTableCell.CTableCellSchema, CreateUserClassContext("ScheduleWindowTableThirdCellSection"));
            sheduleTableRow3.Set(NBoxElement.MinWidthProperty, 70d);
            sheduleTableRow3.Set(NBoxElement.MaxWidthProperty, 70d);
            // The third section is the only one of the three with nonzero padding, built from
            // SmallFontSize.
            sheduleTableRow3.Set(NBoxElement.PaddingProperty, new NMargins(SmallFontSize, 0));
            sheduleTableRow3.Set(NBoxElement.BorderThicknessProperty, NMargins.Zero);
            sheduleTableRow3.Set(NBoxElement.BackgroundFillProperty, new NColorFill(ThemeColors.LightGrey));


            // The chained contexts match a table cell that is a child of a row, which is a child
            // of a section, inside the "ScheduleWindowTableBody" element. Cells outside that
            // structure are not affected.
            var firstCell = GetRule(CTableCell.CTableCellSchema, 
                CreateChildOfTypeContext(CTableRow.CTableRowSchema), 
                CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
                schedulewindowListBodyPanel);
            firstCell.Set(NBoxElement.PaddingProperty, new NMargins(0, 0));
            // Equal min and max heights fix every body row at 38 units.
            firstCell.Set(NBoxElement.MinHeightProperty, 38d);
            firstCell.Set(NBoxElement.MaxHeightProperty, 38d);
            firstCell.Set(NBoxElement.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LighterGrey));
            // Any widget placed directly in such a body cell is set to fill the cell both ways, so
            // its content stretches over the full 38-unit row height.
            var itemsSectionRule4 = GetRule(NWidget.NWidgetSchema, 
                CreateChildOfTypeContext(CTableCell.CTableCellSchema),
                CreateChildOfTypeContext(CTableRow.CTableRowSchema),
                CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
                schedulewindowListBodyPanel);
            itemsSectionRule4.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            itemsSectionRule4.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Fill);

            
            // The NthChild(0, 0) state limits this rule to a single cell position in each body
            // row. That cell becomes 125 wide, while the user-class cells above are 70.
            var fisrtItemsSectionRule4 = GetRule(CTableCell.CTableCellSchema,CreateState(sb => sb.NthChild(0, 0)),
                CreateChildOfTypeContext(CTableRow.CTableRowSchema),
                CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
                schedulewindowListBodyPanel);
            fisrtItemsSectionRule4.Set(NBoxElement.MinWidthProperty, 125d);
            fisrtItemsSectionRule4.Set(NBoxElement.MaxWidthProperty, 125d);

            // This is the same single-position rule for the header table, so the header's matching
            // cell is also 125 wide and the header stays aligned with the body columns.
            var fisrtItemsSectionRule5 = GetRule(CTableCell.CTableCellSchema, CreateState(sb => sb.NthChild(0, 0)),
                CreateChildOfTypeContext(CTableRow.CTableRowSchema),
                CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
                schedulewindowSaveButton);
            fisrtItemsSectionRule5.Set(NBoxElement.MinWidthProperty, 125d);
            fisrtItemsSectionRule5.Set(NBoxElement.MaxWidthProperty, 125d);

            var lastItemsSectionRule4 = GetRule(CTableCell.CTableCellSchema,CreateState(sb => sb.NthChild(0, 11)),
                CreateChildOfTypeContext(CTableRow.CTableRowSchema),
                CreateChildOfTypeContext(CTableSection.CTableSectionSchema),
                schedulewindowListBodyPanel);




            // Centering and padding for "ScheduleWindowCenterContainer" come from two separate
            // GetRule lookups, each with a freshly created context for the same class.
            GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ScheduleWindowCenterContainer")).Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ScheduleWindowCenterContainer")).Set(NBoxElement.PaddingProperty, new NMargins(SystemMediumSpacing, 0, 0, 0));

            // The footer is capped at 48 high. Its padding has the extra true argument, and only
            // one side is nonzero, at 23.
            var scheduleWindowFooterListPanelRule2 = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ScheduleWindowFooter"));
            scheduleWindowFooterListPanelRule2.Set(NBoxElement.MaxHeightProperty, 48d);
            scheduleWindowFooterListPanelRule2.Set(NBoxElement.PaddingProperty, new NMargins(0, 0, 23, 0), true);
            // An OK/Cancel control inside the footer gets SmallFontSize of padding on two opposite
            // sides, with the same extra true argument.
            GetRule(Controls.COkCancel.COkCancelSchema, CreateChildOfUserClassContext("ScheduleWindowFooter")).Set(NBoxElement.PaddingProperty, new NMargins(0, SmallFontSize, 0, SmallFontSize), true);
        }

        /// <summary>
        /// This is a private entry point that only forwards to the virtual CreateSiteTheme, so an
        /// override of CreateSiteTheme takes effect through this call too.
        /// </summary>
        private void CreateSiteStyles()
        {
            CreateSiteTheme();
        }

        /// <summary>
        /// Builds the rules for the site pages: the OK/Cancel bar, the section and form panels, the
        /// empty-template and no-result labels, the comment box, and the site name and info header.
        /// It is virtual so that a derived theme can replace these rules.
        /// </summary>
        protected virtual void CreateSiteTheme()
        {
            // The OK/Cancel bar gets SmallFontSize of padding on two opposite sides and 25 on one
            // side.
            GetRule(COkCancel.COkCancelSchema, CreateUserClassContext("OkCancel")).Set(NBoxElement.PaddingProperty, new NMargins(0d, SmallFontSize, 25d, SmallFontSize));
            GetRule(NWidget.NWidgetSchema, CreateUserClassContext("InformationControl")).Set(NWidget.MarginsProperty, new NMargins(0, SmallFontSize, 0, 0));

            // Section containers fill the available width but never shrink below 1000, and their
            // children are stacked 15 apart.
            var sectionContainerRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("SectionContainer"));
            sectionContainerRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            sectionContainerRule.Set(NBoxElement.MinWidthProperty, 1000d);
            sectionContainerRule.Set(NStackPanel.VerticalSpacingProperty, 15d);

            // The top button panel fills the width and is fixed at exactly 50 high.
            var topButtonPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("TopButtonPanel"));
            topButtonPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            topButtonPanelRule.Set(NBoxElement.MinHeightProperty, 50d);
            topButtonPanelRule.Set(NBoxElement.MaxHeightProperty, 50d);

            // The configuration and hardware setup top panels are both fixed at 150 high. The
            // hardware variant also has a minimum width of 900 and smaller padding (20/15 against
            // 30/25).
            var configurationTopFormPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("ConfigurationTopFormPanel"));
            configurationTopFormPanelRule.Set(NBoxElement.MinHeightProperty, 150d);
            configurationTopFormPanelRule.Set(NBoxElement.MaxHeightProperty, 150d);
            configurationTopFormPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            configurationTopFormPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(30, 25, 0, 25));

            var hardwareSetupTopFormPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("HardwareSetupTopFormPanel"));
            hardwareSetupTopFormPanelRule.Set(NBoxElement.MinHeightProperty, 150d);
            hardwareSetupTopFormPanelRule.Set(NBoxElement.MaxHeightProperty, 150d);
            hardwareSetupTopFormPanelRule.Set(NBoxElement.MinWidthProperty, 900d);
            hardwareSetupTopFormPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            hardwareSetupTopFormPanelRule.Set(NBoxElement.PaddingProperty, new NMargins(20, 15, 0, 15));

            // The center, bottom and site search panels all keep a 1000 minimum width. Each has
            // its own outer margins.
            var centerFormPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("CenterFormPanel"));
            centerFormPanelRule.Set(NBoxElement.MinWidthProperty, 1000d);
            centerFormPanelRule.Set(NWidget.MarginsProperty, new NMargins(35, 0, 0, 0));


            // The empty-template panel fills the width so that its label, centered by the next
            // rule, sits in the middle of the page.
            var emptyTemplatePanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("EmptyTemplatePanel"));
            emptyTemplatePanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            var emptyTemplateLabelRule = GetRule(CH1Label.CH1LabelSchema, CreateUserClassContext("EmptyTemplateLabel"));
            emptyTemplateLabelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Center);
            // DefaultSemiBoldFont applies the font to the label rule, here at size 18 and italic.
            DefaultSemiBoldFont(emptyTemplateLabelRule, 18, ENFontStyle.Italic);

            var bottomFormPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("BottomFormPanel"));
            bottomFormPanelRule.Set(NBoxElement.MinWidthProperty, 1000d);
            bottomFormPanelRule.Set(NWidget.MarginsProperty, new NMargins(30, 30, 0, 100));
            // The bottom panel stacks its children only 5 apart, tighter than the 15 used by
            // section containers.
            bottomFormPanelRule.Set(NStackPanel.VerticalSpacingProperty, 5d);

            // The comment box is pinned to the top left. The four size settings, passed with the
            // extra true argument, fix it at exactly 875 by 175, and a bottom margin of 50 follows
            // it.
            var commentRule = GetRule(CCommentTextBox.CCommentTextBoxSchema, CreateUserClassContext("Comment"));
            commentRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
            commentRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Top);
            commentRule.Set(NBoxElement.MinWidthProperty, 875d, true);
            commentRule.Set(NBoxElement.MaxWidthProperty, 875d, true);
            commentRule.Set(NBoxElement.MinHeightProperty, 175d, true);
            commentRule.Set(NBoxElement.MaxHeightProperty, 175d, true);
            commentRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 50));


            // The site name title label is aligned to the bottom of its row and fixed at 450 wide,
            // with a left margin of 15 and extra left and bottom padding.
            var siteNameTitleLabelRule = GetRule(NLabel.NLabelSchema, CreateUserClassContext("SiteNameTitleLabel"));
            siteNameTitleLabelRule.Set(NWidget.VerticalPlacementProperty, ENVerticalPlacement.Bottom);
            siteNameTitleLabelRule.Set(NWidget.MarginsProperty, new NMargins(15, 0, 0, 0));
            siteNameTitleLabelRule.Set(NBoxElement.PaddingProperty, new NMargins(20, 0, 0, 10));
            siteNameTitleLabelRule.Set(NBoxElement.MinWidthProperty, 450d);
            siteNameTitleLabelRule.Set(NBoxElement.MaxWidthProperty, 450d);

            // The site info header is a table flow panel that fills the width, puts 30 units
            // between cells on a row and leaves 10 below.
            var siteInfoHeaderPanelRule = GetRule(NTableFlowPanel.NTableFlowPanelSchema, CreateUserClassContext("SiteInfoHeaderPanel"));
            siteInfoHeaderPanelRule.Set(NWidget.HorizontalPlacementProperty, ENHorizontalPlacement.Fill);
            siteInfoHeaderPanelRule.Set(NTableFlowPanel.HorizontalSpacingProperty, 30d);
            siteInfoHeaderPanelRule.Set(NWidget.MarginsProperty, new NMargins(0, 0, 0, 10));

            var siteSearchFormViewPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("SiteSearchFormViewPanel"));
            siteSearchFormViewPanelRule.Set(NBoxElement.MinWidthProperty, 1000d);
            siteSearchFormViewPanelRule.Set(NWidget.MarginsProperty, new NMargins(20, 0, 0, 0));

            // The no-result label gets 20/25 margins through the two-value NMargins constructor
            // and a 15-point semibold italic font from DefaultSemiBoldFont.
            var noResultLabelRule = GetRule(CH4Label.CH4LabelSchema, CreateUserClassContext("NoResultLabel"));
            noResultLabelRule.Set(NWidget.MarginsProperty, new NMargins(20, 25));
            DefaultSemiBoldFont(noResultLabelRule, 15, ENFontStyle.Italic);

        }

        /// <summary>
        /// This is a virtual entry point that only delegates to CreateSwitchAccountStyles, so a
        /// derived theme can change the switch-account styling by overriding either method.
        /// </summary>
        protected virtual void CreateSwitchAccountTheme()
        {
            CreateSwitchAccountStyles();
        }

        #endregion
    }
}
