/*
 * Builds the column-selection section of the cardholder report around a single report table column
 * control and passes its menu items, column display order and column loading through to it. When
 * the control is created, it resets the view model's list of columns to show to a default of name
 * and card number.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.Customize
{
    public class SelectColumnsControl : ControlBase
    {
        private readonly CardHolderReportViewModel viewModel;

        private NStackPanel contentStackPanel;
        private NStackPanel columnPanel;
        private ReportTableColumnControl reportTableColumnControl;

        public SelectColumnsControl(CardHolderReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeControl();
        }

        public override NWidget GetWidget()
        {
            return contentStackPanel;
        }

        /// <summary>
        /// Clears the list before adding, so each call leaves exactly two entries, name then card
        /// number, instead of adding them again to earlier entries.
        /// </summary>
        public override void Created()
        {
            base.Created();
            viewModel.ColumnsToShowList.Clear();
            viewModel.ColumnsToShowList.Add(SR.Name);
            viewModel.ColumnsToShowList.Add(SR.CardNumber);
        }

        public IEnumerable<Controls.ContextMenu.ContextMenuItemModelBase> GetMenuItems() => reportTableColumnControl.GetMenuItems();

        public IEnumerable<TableListColumn> GetColumnDisplayOrder() => reportTableColumnControl.GetColumnDisplayOrder();

        private void InitializeControl()
        {
            // The column control gets the same view model whose column list Created resets.
            reportTableColumnControl = CreateControl(() => new ReportTableColumnControl(viewModel));

            contentStackPanel = new NStackPanel();

            // Centers the column control both horizontally and vertically inside its section.
            columnPanel = new NStackPanel()
            {
                UserClass = "QuickReportCustomizeSection",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            columnPanel.Add(reportTableColumnControl);
            contentStackPanel.Add(columnPanel);
        }

        /// <summary>
        /// Asks the column control to load its columns. Callers choose when this happens, because
        /// the constructor does not do it.
        /// </summary>
        public void LoadReportTableControl()
        {
            reportTableColumnControl.LoadColumns();
        }
    }
}
