/*
 * Builds the operators tab: a header control above a dock panel that holds a list control, and the
 * list switches between a table and a picture grid, all sharing one view model. When the tab is
 * created, and again when a child window returns OK, the view reloads the data, rebuilds the grid,
 * reapplies the header filter and starts loading pictures. A binding on ShowTable resizes the
 * content and swaps the visible widget whenever the mode changes. The constructor builds the
 * components before the bindings because the binding targets the grid widget.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.Operator.Control;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    public class OperatorMainView : TabViewBase
    {
        private OperatorViewModel viewModel;

        private NDockPanel mainPanel;
        private OperatorListHeaderControl header;
        private OperatorListControl tableList;

        public OperatorMainView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration,
               ViewSubSection.Operator))
        {
            Help = GetHelpFilePath.OperatorsView;
            this.viewModel = new OperatorViewModel();
            this.IsScrollable = true;  
            this.InitializeComponents();
            this.InitializeBindings();
        }

        public override void Created()
        {
            base.Created();
            // The returned task is not awaited, so Created returns before loading ends, and IsBusy
            // marks the wait.
            this.ReloadView();
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (windowResult == ENWindowResult.OK)
            {
                await this.ReloadView();
                // When data is present, it is cast to int and matched against operator Ids, so the
                // returned operator is reselected after the reload.
                if (data != null)
                {
                    var index = viewModel.OperatorList.ToList().FindIndex(q => q.Model.Id == (int) data);
                    // FindIndex gives -1 when no operator has that Id, for example after a
                    // deletion, and the selection is then left unchanged.
                    if (index < 0)
                        return;

                    if (viewModel.PageViewMode == PageViewMode.TableView)
                        this.tableList.OperatorListTable.SelectedObject = viewModel.OperatorList.ToList()[index];
                    else
                    {
                        viewModel.SelectedOperator = viewModel.OperatorList.ToList()[index];
                        tableList.OperatorGridView.Items.ToList()[index].IsSelected = true;
                    }
                }
            }
        }

        private async Task ReloadView()
        {
            this.IsBusy = true;

            try
            {
                // Dispose the unused controls so we remove their view models from the listener in order to avoid memory leaks
                await viewModel.LoadDataAsync(items =>
                {
                    this.RemoveControls(items.Select(i => i.OperatorPictureControl));
                },
                item =>
                {
                    // Each new item gets its own picture control, made through CreateControl.
                    item.OperatorPictureControl = CreateControl(() => new OperatorListItemPictureControl(item, true));
                }, this.CancellationToken);

                // The grid is built from the full master list, and the header filter then narrows
                // what is shown.
                tableList.BuildGrid(viewModel.MasterOperatorList);

                //Filter the results of the current view
                header.ApplyFilter();

                // Picture loading is not awaited, so the busy state clears once the list is ready
                // while images arrive later.
                viewModel.LoadOperatorPictureAsync(this.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            finally
            {
                // Runs on success, on cancellation and on any other exception, so the busy state
                // never stays set.
                this.IsBusy = false;
            }
        }

        public void SetTabViewSize(double desiredContentHeight)
        { 
            // In grid mode the content is forced to the grid's desired height so the scrollable
            // tab can scroll it, while table mode passes zeros.
            if (viewModel.ShowTable == false)
            {
                this.ForceContentSize(0, desiredContentHeight);
            }
            else
            {
                this.ForceContentSize(0, 0);
            }
        }

        private void ChangeTableVisibility()
        {
            if (viewModel.ShowTable)
            {
                tableList.VisiblePanel.VisibleElement = tableList.OperatorListTable.GetWidget();
            }
            else
            {
                tableList.VisiblePanel.VisibleElement = tableList.OperatorGridView.GetWidget();
            }
        }

        private void InitializeBindings()
        {
            // The converter is used only for its side effects: each ShowTable change resizes the
            // tab and swaps the visible widget, then returns the enum's default value.
            this.Binding<OperatorViewModel, bool>(this.viewModel, m => m.ShowTable)
                .On(this.tableList.OperatorGridView.GetWidget(), p => p.Visibility)
                .Converter(new FuncConverter<ENVisibility>(() =>
                {
                    SetTabViewSize(tableList.GetGridViewDesiredHeight(this));
                    ChangeTableVisibility();
                    return default;
                }), false).OneWay(true);
        }  

        public override NWidget GetCenterWidget()
        {
            return this.mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return this.header;
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel
            {
                Margins = new NMargins(20, 10, 20, 20)
            };

            // The header and the list receive the same view model instance.
            this.header = CreateControl(() => new OperatorListHeaderControl(this.viewModel));
            this.tableList = CreateControl(() => new OperatorListControl(this.viewModel));

            this.mainPanel.Add(tableList, ENDockArea.Center);
        }
    }
}
