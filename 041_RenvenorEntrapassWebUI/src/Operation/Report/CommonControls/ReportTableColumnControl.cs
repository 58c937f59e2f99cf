/*
 * Lets the user choose and order report columns: a TableListView with reorderable headers, plus a
 * button that opens the table's header context menu. LoadColumns resets the view model's default
 * columns, gives the table an empty row list with those columns, then fetches the header menu
 * again, so the menu held here comes from the table after its columns are set. Callers read the
 * menu items and the current column order back through the two public getters. A Changing handler
 * on the grid keeps the table no wider than the space its parent leaves, and moves the button to
 * sit just right of it.
 */
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class ReportTableColumnControl : ControlBase
    {
        private readonly ReportViewModel viewModel;

        private ContextMenuControl columnContextMenu;
        private NDockPanel mainPanel;
        private NStackPanel columnPanel;
        private NStackPanel tablePanel;
        private TableListView tableListView;
        private NButton insertButton;
        private CH3Label selectColumnsLabel;

        public ReportTableColumnControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;

            InitializeComponents();
            // Fetched in the constructor as well, so GetMenuItems does not meet a null menu before
            // LoadColumns is called.
            SetContextMenu();
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        public void LoadColumns()
        {
            // Table first, then menu: the menu is taken from the table and must be fetched after
            // the columns are set.
            LoadTable();
            SetContextMenu();
        }

        private void SetContextMenu()
        {
            columnContextMenu = tableListView.GetHeaderContextMenu();
        }

        public IEnumerable<ContextMenuItemModelBase> GetMenuItems()
        {
            return columnContextMenu.MenuItems;
        }

        public IEnumerable<TableListColumn> GetColumnDisplayOrder()
        {
            return tableListView.GetColumnDisplayOrder();
        }

        private void LoadTable()
        {
            viewModel.SetDefaultColumnsForSelector();

            // An empty row list: only the column headers are filled in.
            tableListView.SetDataSource(new List<ReportFieldModel>(),
                                                viewModel.GetColumns());
        }

        private void ShowContextMenuOnClick(NMouseButtonEventArgs arg)
        {
            arg.Cancel = true;

            // The point lies in the button's local coordinates at its bottom edge (Y +
            // DesiredHeight), and is then mapped to screen coordinates for the menu.
            var posPoint = new NPoint(insertButton.Y + 40,
                                              insertButton.Y + insertButton.DesiredHeight);

            insertButton.TryLocalToScreen(posPoint, out NPoint screenPoint);

            // Scrolling lets a long column list fit on screen.
            columnContextMenu.EnableScroll = true;
            columnContextMenu.DisplayContextMenu(arg.CurrentTargetNode,
                                                 screenPoint,
                                                 ContextMenuControl.ContextMenuPositionEnum.None);
        }

        private void TableGrid_Changing(NEventArgs arg)
        {
            var parent = tableListView.GetWidget().ParentNode as NWidget;

            if (parent != null)
            {
                // Space left for the table is the parent's width minus its last child, the insert
                // button; e.g. 800 - 40 = 760.
                double desiredSize = parent.Width - ((NWidget)parent.GetLastChild()).Width;

                // Keeps the smaller width: a grid desiring 500 gets 500, one desiring 900 is
                // capped at 760.
                if (tableListView.TableGrid.DesiredWidth < desiredSize)
                {
                    tableListView.GetWidget().Width = tableListView.TableGrid.DesiredWidth;
                }
                else
                {
                    tableListView.GetWidget().Width = desiredSize;
                }
            }

            // Runs even when there is no parent, so the button always follows the table's right
            // edge.
            insertButton.X = tableListView.GetWidget().Width;
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel
            {
                HorizontalSpacing = 60
            };


            selectColumnsLabel = new CH3Label(SR.SelectColumns)
            {
                UserClass = "QuickReportSelectColumnLabel"
            };

            tableListView = new TableListView
            {
                AllowReorderColumns = true
            };
            tableListView.GetWidget().AddUserClass("QuickReportTableColumn");
            tableListView.TableGrid.Changing += TableGrid_Changing;

            tableListView.RemoveDefaultBorder();

            insertButton = new NButton(SR.PlusSlashMinus)
            {
                UserClass = "QuickReportInsertButton",
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top
            };

            insertButton.MouseDown += ShowContextMenuOnClick;

            columnPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill
            };

            // The button must stay the last child, since TableGrid_Changing subtracts the last
            // child's width.
            columnPanel.Add(tableListView.GetWidget());
            columnPanel.Add(insertButton);

            // Label docked left, with the column area filling the rest, 60 units apart.
            mainPanel.Add(selectColumnsLabel, ENDockArea.Left);
            mainPanel.Add(columnPanel, ENDockArea.Center);
        }
    }
}
