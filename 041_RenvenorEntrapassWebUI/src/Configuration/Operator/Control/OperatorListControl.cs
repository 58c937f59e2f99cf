/*
 * Builds an operator list screen that shows operators either as a table or as a grid, with
 * placeholder labels for an empty system or an empty search result. The constructor creates the
 * widgets, binds their visibility to view-model flags, wires the row-click command and the table's
 * context menu, and then listens for the view model's Search event, which rebuilds the table.
 * Table and grid selections are kept in step by operator Id, and both write
 * viewModel.SelectedOperator. Edit, delete and double-click navigation all read that value. Tab
 * resizing in BuildGrid happens only when the hosting view is an OperatorMainView.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator.Control
{

    /// <summary>
    /// Control behind the operator configuration list; GetWidget exposes mainPanel as its root.
    /// </summary>
    public class OperatorListControl : ControlBase
    {
        private NDockPanel contentPanel;
        private NDockPanel noOperatorsLabelPanel;
        private CH1Label noOperatorsFoundLabel;
        private CH1Label noOperatorsLabel;
        private CH1Label selectAddToContinueLabel;
        private TableListView tableListView;
        private GridView gridView;
        private NSingleVisiblePanel visiblePanel;
        private NStackPanel mainPanel;
        /// <summary>
        /// Shared view model; SelectedOperator on it is the single selection used by every handler
        /// here.
        /// </summary>
        private readonly OperatorViewModel viewModel;

        public OperatorListControl(OperatorViewModel viewModel)
        {
            this.viewModel = viewModel;

            // Components must be created first, because the bindings, commands and table setup all
            // dereference the panels, labels and views that InitializeComponents assigns.
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            InitializeTable();

            viewModel.Search += SearchFilter_Search;
        }

        public GridView OperatorGridView => gridView;

        public TableListView OperatorListTable => tableListView;

        public NSingleVisiblePanel VisiblePanel => visiblePanel;

        public override NWidget GetWidget() => mainPanel;

        /// <summary>
        /// Builds a fresh Edit/Delete menu each call, with Enabled read from the current operator's
        /// EditPersonCard and DeletePersonCard rights at that moment; Tag carries the
        /// RowRightClickItem that the click handler switches on.
        /// </summary>
        private static IEnumerable<ContextMenuItemModelBase> GetRowRightClickList()
        {
            return new List<ContextMenuItemModelBase>
                {
                    new ContextMenuItemModel(SR.Edit)
                    {
                        Icon=CImageBoxVariable.CreateImageBox(ImageType.Edit),
                        Tag = RowRightClickItem.Edit,
                        Enabled = ApplicationContext.Current.SmartService.Operator.OperatorRight.HasFlag(AccessExtendedRights.EditPersonCard)
                    },
                    new ContextMenuItemModel(SR.Delete)
                    {
                        Icon=CImageBoxVariable.CreateImageBox(ImageType.DeleteOperator),
                        Tag = RowRightClickItem.Delete,
                        Enabled = ApplicationContext.Current.SmartService.Operator.OperatorRight.HasFlag(AccessExtendedRights.DeletePersonCard)
                    }
                };
        }

        private void InitializeTable()
        {
            OperatorListTable.DisplayContextMenu = true;
            OperatorListTable.DisplayHeaderContextMenu = false;
            // The table gets its menu list once, here, while grid items request a new list on
            // every right click.
            OperatorListTable.RowContextMenuItem=GetRowRightClickList();
            OperatorListTable.RowContextMenuClick += Operator_RowContextMenuClickAsync;
            OperatorListTable.RowDoubleClick += OperatorListTable_RowDoubleClick;
        }

        private void InitializeBindings()
        {
            // DisplayOperators shows the table/grid panel, and the same flag drives the
            // placeholder panel through a converter built with true.
            this.Binding(viewModel, m => m.DisplayOperators).On(visiblePanel, p => p.Visibility)
                    .Converter(new BooleanToENVisibilityConverter()).OneWay();

            this.Binding(viewModel, m => m.DisplayOperators).On(noOperatorsLabelPanel, p => p.Visibility)
             .Converter(new BooleanToENVisibilityConverter(true)).OneWay();

            this.Binding(viewModel, m => m.DisplayNoOperatorsInSystem).On(noOperatorsLabel, p => p.Visibility)
              .Converter(new BooleanToENVisibilityConverter()).OneWay();

            this.Binding(viewModel, m => m.DisplayNoOperatorsInSystem).On(selectAddToContinueLabel, p => p.Visibility)
             .Converter(new BooleanToENVisibilityConverter()).OneWay();

            this.Binding(viewModel, m => m.DisplayNoOperatorsFound).On(noOperatorsFoundLabel, p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();
        }

        private void InitializeCommands()
        {
            // On a table row click, the clicked row becomes SelectedOperator, every grid item is
            // deselected, and the grid item with the same Model.Id is selected; First requires
            // such an item to exist in the grid.
            this.Command(viewModel, m => () =>
            {
                viewModel.SelectedOperator = (OperatorListItemViewModel)tableListView.ClickedObject;
                gridView.Items.ForEach(q => q.IsSelected = false);
                if (viewModel.SelectedOperator != null)
                {
                    var item = gridView.Items.First(q => ((OperatorGridViewItem)q).OperatorListItemViewModel.Model.Id == viewModel.SelectedOperator.Model.Id);
                    item.IsSelected = true;
                }
            }).OnRowClick(tableListView);
            // The reverse direction: grid selection updates the table selection.
            gridView.SelectionChanged += GridView_SelectionChanged;
        }

        /// <summary>
        /// Replaces the table's rows and columns; Photo and Operator Name are frozen at the head,
        /// and the 400 and 600 values are passed to the Name and Email columns.
        /// </summary>
        public void BuildTable(IEnumerable<OperatorListItemViewModel> operatorList)
        {
            OperatorListTable.SetDataSource(operatorList.OrEmptyIfNull(), builder =>
        {
            builder.Create(t => t.OperatorPictureControl, SR.Photo, true,
                                                                 ENColumnFreezeMode.Head, false, new CWidgetColumnFormat(), 0d, null, false);
            builder.Create(t => t.Model.Description, SR.OperatorName, true,
                                                                 ENColumnFreezeMode.Head, false, null, 400d);
            builder.Create(t => t.Model.OperatorLoginName, SR.LoginName, true,
                                                               ENColumnFreezeMode.None, false, null);
            builder.Create(t => t.Model.Email, SR.Email, true,
                                                                 ENColumnFreezeMode.None, false, null, 600d);
            builder.Create(t => t.Model.SecurityLevelName, SR.SecurityLevel, true,
                                                                 ENColumnFreezeMode.None, false, null);
            builder.Create(t => t.Model.WorkspaceName, SR.Workspace, true,
                                                                 ENColumnFreezeMode.None, false, null);
        });
        }

        /// <summary>
        /// Asks the grid for its height at the view's inner width, e.g. a widget width of 1000 with
        /// left and right insets of 10 each gives 980.
        /// </summary>
        public double GetGridViewDesiredHeight(OperatorMainView view)
        {
            var widget = view.GetWidget();

            var insetsValue = widget.GetInsets();
            return gridView.DesiredHeightInTabViewBase(widget.Width - insetsValue.Left - insetsValue.Right);
        }

        /// <summary>
        /// Relies on the row-click command having already set SelectedOperator to the
        /// double-clicked row.
        /// </summary>
        private void OperatorListTable_RowDoubleClick(object sender, object e)
        {
            this.View.Navigation.PushView(() => new OperatorDetailView(viewModel.SelectedOperator.Model.Id));
        }

        /// <summary>
        /// Shared by the table's row menu and every grid item's menu, so both act on
        /// SelectedOperator rather than on the clicked item itself; nothing happens when no
        /// operator is selected.
        /// </summary>
        private async void Operator_RowContextMenuClickAsync(object sender, ContextMenuEventArgs e)
        {
            var item = e.Item.Tag;
            if (viewModel.SelectedOperator == null)
            {
                return;
            }
            switch (item)
            {
                case RowRightClickItem.Edit:
                    this.View.Navigation.PushView(() => new OperatorDetailView(viewModel.SelectedOperator.Model.Id));
                    break;
                case RowRightClickItem.Delete:
                    // Only operators with an empty LdapUniqueId are deleted here; LDAP operators
                    // get a warning instead.
                    if (string.IsNullOrEmpty(this.viewModel.SelectedOperator.Model.LdapUniqueId))
                    {

                        var result = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null,
                       SR.DeleteOperatorTitle, SR.DeleteOperatorConfirmation);
                        // Selection is rechecked after the modal confirmation, then the deletion
                        // is awaited with this control's CancellationToken before the view is
                        // resumed with OK.
                        if (result.WindowResult == ENWindowResult.OK && viewModel.SelectedOperator != null)
                        {
                            await viewModel.DeleteOperatorAsync(CancellationToken);
                            this.View.Resume(ENWindowResult.OK);
                        }
                    }
                    else
                    {
                        ApplicationContext.Current.WindowManager.ShowWarning(SR.LDAPOperator, SR.DeleteLdapOperatorConfirmation);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disposes the old item controls through RemoveControl before creating new ones with
        /// CreateControl, so repeated builds replace the grid content rather than adding to it.
        /// </summary>
        public void BuildGrid(IEnumerable<OperatorListItemViewModel> operatorList)
        {
            this.OperatorGridView.Items.OrEmptyIfNull().ForEach(RemoveControl);
            OperatorGridView.Items = operatorList.OrEmptyIfNull().Select(operatorListItem =>
      {
          var operatorGridViewItem = CreateControl(() => new OperatorGridViewItem(operatorListItem));
          // Removing each handler before adding it keeps exactly one subscription per event on the
          // item.
          operatorGridViewItem.RightButtonClicked -= OperatorGriditem_RightButtonClicked;
          operatorGridViewItem.DoubleClick -= OperatorItem_DoubleClick;
          operatorGridViewItem.ContextMenuItemClicked -= Operator_RowContextMenuClickAsync;

          operatorGridViewItem.RightButtonClicked += OperatorGriditem_RightButtonClicked;
          operatorGridViewItem.DoubleClick += OperatorItem_DoubleClick;
          operatorGridViewItem.ContextMenuItemClicked += Operator_RowContextMenuClickAsync;
          return operatorGridViewItem;
      }).ToList();
            // After the refresh, the tab is resized to the grid's new desired height; TabChanged
            // is re-subscribed the same way so repeated builds do not stack handlers.
            OperatorGridView.Refresh();
            if (View is OperatorMainView tabView)
            {
                tabView.SetTabViewSize(GetGridViewDesiredHeight(tabView));
                tabView.TabChanged -= View_TabChanged;
                tabView.TabChanged += View_TabChanged;
            }
        }

        /// <summary>
        /// Recomputes the grid height whenever the tab changes, since the available width may
        /// differ.
        /// </summary>
        private void View_TabChanged(NEventArgs args)
        {
            if (View is OperatorMainView tabView)
            {
                tabView.SetTabViewSize(GetGridViewDesiredHeight(tabView));
            }
        }

        /// <summary>
        /// SelectedOperator was set by GridView_SelectionChanged when the item was selected.
        /// </summary>
        private void OperatorItem_DoubleClick(object sender, GridViewItem e)
        {
            this.View.Navigation.PushView(() => new OperatorDetailView(viewModel.SelectedOperator.Model.Id));
        }

        /// <summary>
        /// The item is selected before its menu opens, so SelectedOperator already points at it
        /// when a menu entry is clicked; the menu is rebuilt so that the rights are read again.
        /// </summary>
        private void OperatorGriditem_RightButtonClicked(object sender, NMouseButtonEventArgs e)
        {
            var item = sender as OperatorGridViewItem;
            if (item != null)
            {
                item.SelectItem();
                item.SetContextMenuItems(GetRowRightClickList().ToList(), true, e, true);
            }
        }

        /// <summary>
        /// Clears the selection because the filtered list may no longer contain it, and rebuilds
        /// only the table from OperatorList, with the view marked busy around the rebuild.
        /// </summary>
        private void SearchFilter_Search(object sender, EventArgs e)
        {
            viewModel.SelectedOperator = null;
            this.View.IsBusy = true;
            this.BuildTable(viewModel.OperatorList);
            this.View.IsBusy = false;
        }

        /// <summary>
        /// Only the first selected grid item is used; its table row is looked up by Id in
        /// OperatorList and becomes null if the filter excludes it.
        /// </summary>
        private void GridView_SelectionChanged(object sender, IEnumerable<GridViewItem> e)
        {
            var item = e.FirstOrDefault();
            if (item != null)
            {
                var gridItem = item as OperatorGridViewItem;
                if (gridItem != null)
                {
                    viewModel.SelectedOperator = gridItem.OperatorListItemViewModel;
                    tableListView.SelectedObject = viewModel.OperatorList.FirstOrDefault(q => q.Model.Id == viewModel.SelectedOperator.Model.Id);
                }
            }
            else
            {
                viewModel.SelectedOperator = null;
                tableListView.SelectedObject = null;
            }
            // Redraws the table so that the selection change shows.
            tableListView.Update();
        }

        /// <summary>
        /// Widget tree: mainPanel holds contentPanel, which docks visiblePanel, the no-operators
        /// panel and the no-results label in the same center area. The visibility bindings decide
        /// which of them is seen.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            contentPanel = new NDockPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            visiblePanel = new NSingleVisiblePanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };
            // visiblePanel's preferred height follows its grandparent, mainPanel, which in turn
            // follows its own parent's height, so the list fills the available space.
            visiblePanel.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.$Parent.Height");
            mainPanel.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height");
            tableListView = CreateControl(() => new TableListView());
            // Single selection matches the one SelectedOperator the view model holds.
            tableListView.SelectionMode = ENSelectionMode.Single;
            tableListView.DisplayContextMenu = false;
            gridView = CreateControl(() => new GridView(false) { PreventToggleUnselect = true });
            gridView.GetWidget().Padding = NMargins.Zero;

            noOperatorsLabelPanel = new NDockPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            noOperatorsLabel = CreateNoOperatorLabel(SR.NoOperatorInSystem);
            selectAddToContinueLabel = CreateNoOperatorLabel(SR.SelectAddContinue);
            // The "no operators" text sits centered, with the "select Add to continue" hint docked
            // beneath it.
            noOperatorsLabelPanel.Add(noOperatorsLabel, ENDockArea.Center);
            noOperatorsLabelPanel.Add(selectAddToContinueLabel, ENDockArea.Bottom);

            noOperatorsFoundLabel = CreateNoOperatorLabel(SR.NoResultsFound);

            // visiblePanel is a single-visible panel holding the table and the grid, so only one
            // of the two list forms is shown at a time.
            visiblePanel.Add(tableListView.GetWidget());
            visiblePanel.Add(gridView.GetWidget());
            contentPanel.Add(visiblePanel, ENDockArea.Center);
            contentPanel.Add(noOperatorsLabelPanel, ENDockArea.Center);
            contentPanel.Add(noOperatorsFoundLabel, ENDockArea.Center);
            mainPanel.Add(contentPanel);
        }

        /// <summary>
        /// All placeholder labels share centered placement and the "Italic" user class.
        /// </summary>
        private CH1Label CreateNoOperatorLabel(string text) => new CH1Label(text)
        {
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
            TextAlignment = ENContentAlignment.MiddleCenter,
            UserClass = "Italic"
        };
    }

}
