/*
 * Handles the control's lifecycle and its first data load. Created prepares the picture
 * cancellation source and pagination. Initialize turns on layout notifications. The first layout
 * pass where the view is not paused and the grid has a width stops those notifications and runs
 * LoadData. LoadData fills the list, table, context menu and field drop-down, renders without
 * fetching again, starts pictures and restores the saved view mode. Resume reloads and reselects a
 * card when a child window returns OK.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Resources;
namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    partial class CardHolderListControl
    {
        #region LayoudUpdate
        /// <summary>
        /// The picture source must exist before any CancelPictures or LoadPictures call.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                InitializePictureCancellationToken();
                await this.viewModel.InitializePaginationAsync(true, this.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                // suppress
            }
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (windowResult == ENWindowResult.OK)
            {
                // With OK the data must be an int card id; the cast throws otherwise. The reload
                // then reselects that card by id.
                this.viewModel.SelectedCardId = (int)data;
                await this.RefreshDataSource(true, false, false, false);
            }
        }

        /// <summary>
        /// Turns on OnLayoutUpdated callbacks so the first load waits for layout.
        /// </summary>
        public void Initialize()
        {
            this.AttachToLayoutUpdate = true;
        }

        protected override async void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();

            // Waits for a real grid width, because the page size is derived from it. The flag is
            // cleared first so later layout passes do not load again.
            if (this.View.State != ContentWidgetState.Pause && gridView.GetWidget().Width > 0)
            {
                AttachToLayoutUpdate = false;
                // The argument is not read, so null is passed.
                this.View_TabChanged(null);
                await this.LoadData();
            }
        }

        public async Task LoadData()
        {
            try
            {
                var newList = await GetListAsync();
                // Unlike RefreshDataSource, this replaces list with a new object, and that object
                // is what the table receives.
                this.list = newList.ToList();

                if (list.Count == 0)
                {
                    this.viewModel.IsNoDataLabelVisible = true;
                    this.viewModel.IsTableViewVisible = false;
                    this.viewModel.IsGridViewVisible = false;
                    noDataLabel.Text = SR.NoCardholderMessage;
                }
                else
                {
                    this.viewModel.IsNoDataLabelVisible = false;
                    this.viewModel.RefreshCardHoldeContainerVisibility();
                    noDataLabel.Text = SR.NoResultsFound;
                }

                tableListView.SetDataSource(list, await this.viewModel.GetColumns(this.CancellationToken));
                this.tableListView.EnableColumnSorting(0, false);

                var contextMenuItems = this.viewModel.GetRowRightClickList();
                if (contextMenuItems != null)
                {
                    this.tableListView.RowContextMenuItem = contextMenuItems;
                }
                else
                {
                    // When the view model supplies no row menu, table context menus are turned
                    // off.
                    this.tableListView.DisplayContextMenu = false;
                }                

                // The drop-down is filled before the first render.
                await this.RefreshFieldsDropDownAsync();

                // reloadData false renders the list just fetched without a second fetch.
                await this.RefreshDataSource(false);

                this.LoadPictures();

                // Runs last; its simulated button click renders once more in the saved mode.
                this.LoadOperatorSpace();
            }
            catch (OperationCanceledException)
            {
                // suppress
            }
        }

        #endregion

        #region FieldsDropDown

        /// <summary>
        /// Rebuilds the field drop-down from the view model's columns while keeping the current
        /// field. The change handler is detached during the rebuild so that repopulating and
        /// setting the index do not reload data. The previous field is matched by CardInfoId; if it
        /// is not found, index 0 is used.
        /// </summary>
        private async Task RefreshFieldsDropDownAsync()
        {
            CardInfoLabelModel selectedItem = null;

            if (this.fieldsDropDown.SelectedItem != null)
            {
                selectedItem = NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, CardInfoLabelModel>.GetDataBoundItem(this.fieldsDropDown.SelectedItem);
            }

            this.fieldsDropDown.SelectedIndexChanged -= this.FieldsDropDown_SelectedIndexChanged;

            var cardDataBinding = new NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, CardInfoLabelModel>();
            var columns = await this.viewModel.GetComboBoxFilterColumns(this.CancellationToken);
            NDataBinding.SetDataBinding(this.fieldsDropDown.Items, cardDataBinding);
            cardDataBinding.DataSource = columns.ToINIterable();
            cardDataBinding.CreateItemNode += this.CardDataBinding_CreateItemNode;
            cardDataBinding.RebuildTarget();

            int selectedIndex = 0;
            if (selectedItem != null)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns[i].CardInfoId == selectedItem.CardInfoId)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
            }

            this.fieldsDropDown.SelectedIndex = selectedIndex;
            this.fieldsDropDown.SelectedIndexChanged += this.FieldsDropDown_SelectedIndexChanged;
        }

        #endregion FieldsDropDown


        #region Others

        /// <summary>
        /// Builds a new list without the given card and hands it to the table. The grid is not
        /// rebuilt here.
        /// </summary>
        public void RemoveRow(CardholderListItemViewModel card)
        {
            list = list.Where(s => s != card).ToList();
            tableListView.DataSource = list;
        }

        #endregion

    }
}
