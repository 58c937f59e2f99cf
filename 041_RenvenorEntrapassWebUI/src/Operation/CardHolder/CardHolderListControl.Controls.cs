/*
 * Shows one page of cardholders either as a tile grid or as a table, with a search box, a field
 * drop-down, quick filters, a clear-all button and pagination. Each filter input writes its value
 * into the view model and then calls RefreshDataSource. That method fetches the page, restores the
 * selection by id, sets the no-data label and visibility flags, renders whichever view is visible
 * and restarts picture loading. Both views render from the shared list field. Page size is
 * recomputed from the available space before every fetch. While filters are reset in code, the
 * drop-down handler and auto search are switched off so only one reload runs.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.GridView;
using Renvenor.Entrapass.Web.UI.Controls.Pagination;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Linq;
using Renvenor.Entrapass.Web.Configuration;
using Nevron.Nov.Dom;
using Nevron.Nov.Data;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.FilterSeach.QuickFilter;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    partial class CardHolderListControl
    {

        #region Events 

        /// <summary>
        /// Raised with the selected card after a single grid tile is selected or after a table row
        /// click succeeds.
        /// </summary>
        public event EventHandler<CardholderListItemViewModel> SelectionChanged;

        /// <summary>
        /// Raised at the end of every RefreshDataSource that is not cancelled, with the view model
        /// as sender.
        /// </summary>
        public event EventHandler CardHolderListLoaded;

        /// <summary>
        /// Raised with true when the grid button is clicked and false when the table button is
        /// clicked.
        /// </summary>
        public event EventHandler<bool> GridViewActive;

        #endregion

        #region Properties 

        public NStackPanel PaginationStackPanel => this.paginationStackPanel;

        public NStackPanel FirstRowStackPanel => this.firstRowStackPanel;

        public NStackPanel SecondRowStackPanel => this.secondRowStackPanel;

        public NStackPanel SecondRowRightSideStackPanel => this.secondRowRightSidePanel;

        public CardholderListItemViewModel SelectedCard => this.viewModel.SelectedCard;

        public bool IsCardSelected => this.viewModel.IsCardSelected;

        public ENVisibility TableListViewVisibility => this.tableListView.GetWidget().Visibility;

        public object TableListViewClickedObject => this.tableListView.ClickedObject;

        #endregion

        /// <summary>
        /// Restores the saved view mode only when the first row is visible. It simulates a click on
        /// the matching button so that ViewModeButton_Click runs its whole path, including the
        /// render.
        /// </summary>
        private void LoadOperatorSpace()
        {
            if (firstRowStackPanel.Visibility == ENVisibility.Visible)
            {
                if (ApplicationContext.Current.OperatorSpace.Cards.CardholderViewMode)
                {
                    gridViewButton.DoClick();
                }
                else
                {
                    tableListViewButton.DoClick();
                }
            }
        }

        #region Public methods

        public void SetTableListViewVisibility(ENVisibility visibility)
        {
            this.tableListView.GetWidget().Visibility = visibility;
        }

        #endregion Public methods

        /// <summary>
        /// Resets every filter source and reloads once. The button is disabled first, and this
        /// handler never re-enables it; the other filter handlers do that through
        /// VerifyResetButton.
        /// </summary>
        private async void ClearAllFilter_Click(NEventArgs arg)
        {
            this.clearAllFilter.Enabled = false;
                 
            this.quickFilter.Clear();

            // Auto search is turned off and the drop-down handler is detached so that clearing the
            // text and resetting the index do not each start their own reload; the single refresh
            // below covers them.
            this.searchTextBox.AutoSearchType = AutoSearchOption.Disabled;
            this.fieldsDropDown.SelectedIndexChanged -= this.FieldsDropDown_SelectedIndexChanged;

            this.searchTextBox.SearchText = string.Empty;
            // Zeroed so VerifyResetButton no longer counts quick filters.
            selectedFiltersCount = 0;

            this.viewModel.FilterUsingTextBox(string.Empty);
            this.viewModel.FilterUsingQuickFilter(new List<QuickFilterItem>(0));

            // Index 0 is the default field. Because the change handler is detached, the filter for
            // that field is applied here directly.
            if (fieldsDropDown.SelectedIndex > 0)
            {
                fieldsDropDown.SelectedIndex = 0;
                var item = NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, CardInfoLabelModel>.GetDataBoundItem(fieldsDropDown.SelectedItem);
                this.viewModel.FilterUsingDropDownCardInformations(item);
            }

            // Uses quickFilter false, so an empty result shows the no-cardholder message and both
            // views are hidden.
            await this.RefreshDataSource(true, false, false, false);

            // Restored only after the reload, so later user edits trigger filtering again.
            this.searchTextBox.AutoSearchType = AutoSearchOption.Delayed;
            this.fieldsDropDown.SelectedIndexChanged += this.FieldsDropDown_SelectedIndexChanged;
        }

        public override NWidget GetWidget()
        {
           return this.mainPanel;
        }

        /// <summary>
        /// Acts only when exactly one tile is selected; an empty or multiple selection leaves the
        /// current card unchanged. The table selection is synced so that switching views keeps the
        /// same card selected.
        /// </summary>
        private void GridView_SelectionChanged(object sender, IEnumerable<GridViewItem> e)
        {
            if (e.Count() == 1)
            {
                this.cardholderViewModel = ((CardHolderGridViewItem)e.ToArray()[0]).CardholderViewModel;

                this.viewModel.SelectedCard = this.cardholderViewModel;
                this.tableListView.SelectedObject = this.viewModel.SelectedCard;

                this.SelectionChanged?.Invoke(this, this.viewModel.SelectedCard);
            }
        }


        /// <summary>
        /// Debounces typing. The timer is created on the first change, and each change restarts it,
        /// so Elapsed fires only 1000 ms after the last keystroke. Elapsed runs off the UI thread,
        /// so the handler is posted through the Dispatcher.
        /// </summary>
        private void SearchTextBox_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            if (this.searchBoxTimer == null)
            {
                this.searchBoxTimer = new System.Timers.Timer { Interval = 1000 };
                this.searchBoxTimer.Elapsed += (s, args) => this.Dispatcher.InvokeAsync(() => this.SearchBoxTimer_Elapsed(s, args));
            }
            this.searchBoxTimer.Stop();
            this.searchBoxTimer.Start();
        }

        /// <summary>
        /// This is queued from the timer thread to the UI thread. The refresh is skipped when the text
        /// already matches the current filter, so the delayed auto search and this timer do not
        /// both reload for the same text.
        /// </summary>
        private async void SearchBoxTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // AutoReset keeps its default of true, so the timer is stopped here to keep it from
            // firing again every second.
            this.searchBoxTimer.Stop();
            if (this.viewModel.CardOptions.Filter != this.searchTextBox.SearchText)
            {
                this.viewModel.FilterUsingTextBox(this.searchTextBox.SearchText);
                // quickFilter true makes an empty result read as "no results found" rather than
                // "no cardholders".
                await this.RefreshDataSource(true, true);
            }
            this.VerifyResetButton();
        }

        /// <summary>
        /// Handles FilterChanged from the search box. The event is ignored while a refresh is in
        /// progress, so text typed during a load is not applied by this handler.
        /// </summary>
        private async void SearchTextBox_SearchCompleted(object sender, AutoCompleteEventArgs e)
        {
            if (this.View.IsBusy)
            {
                return;
            }

            this.viewModel.FilterUsingTextBox(e.AutoSearchBoxText);

            // Non-empty text marks the fetch as a search; an empty string turns searching off.
            bool isSearching = !string.IsNullOrEmpty(e.AutoSearchBoxText);

            await this.RefreshDataSource(true, true, isSearching: isSearching);
            this.VerifyResetButton();

        }

        #region Setting Bindings 

        /// <summary>
        /// All bindings are one-way, from view-model flags to widget properties. These flags
        /// therefore decide which of the three centre children is shown.
        /// </summary>
        private void SetBindings()
        {
            this.Binding(
                this.viewModel,
                m => m.IsGridViewVisible)
                .On(
                gridView.GetWidget(),
                p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(
                this.viewModel,
                m => m.IsTableViewVisible)
                .On(
                tableListView.GetWidget(),
                p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The right-side panel starts Hidden and follows IsCardSelected from then on.
            this.Binding(
                this.viewModel,
                m => m.IsCardSelected)
                .On(
                secondRowRightSidePanel,
                p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter(false, false))
                .OneWay();


            this.Binding(
                this.viewModel,
                m => m.IsNoDataLabelVisible)
                .On(
                noDataLabel,
                p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // Pagination follows the same IsNoDataLabelVisible flag as the label, but with a
            // differently configured converter.
            this.Binding(
                this.viewModel,
                m => m.IsNoDataLabelVisible)
                .On(
                pagination.GetWidget(),
                p => p.Visibility)
                .Converter(new BooleanToENVisibilityConverter(true, true))
                .OneWay();

            // A row click copies the clicked object into SelectedCard. Only if that succeeds is
            // SelectionChanged raised through TableListView_RowChanged.
            this.Command(this.viewModel, m => () => { m.SelectedCard = (CardholderListItemViewModel)this.tableListView.ClickedObject; })
                .OnRowClick(this.tableListView)
                .ContinueWith(this.TableListView_RowChanged, ExecutionMode.OnSuccess);
        }

        /// <summary>
        /// Lets the host tie any widget's Enabled state to whether a card is selected.
        /// </summary>
        public void BindButtonEnableOnCardSelect(NWidget widget)
        {
            this.Binding(this.viewModel, m => m.IsCardSelected)
                .On(widget, w => w.Enabled)
                .OneWay();
        }


        private void TableListView_RowChanged()
        {
            this.SelectionChanged?.Invoke(this, this.viewModel.SelectedCard);
        }

        #endregion

        /// <summary>
        /// Links the control-wide token with the picture token, so loading stops when either is
        /// cancelled. The load is started without awaiting it.
        /// </summary>
        private void LoadPictures()
        {
            var pictureToken = CancellationTokenSource.CreateLinkedTokenSource(this.CancellationToken, pictureCancellationToken.Token).Token;
            this.viewModel.LoadCardholderPictureAsync(pictureToken);
        }

        /// <summary>
        /// A cancelled source cannot be reused, so it is replaced, and the next LoadPictures gets a
        /// live token. The source must already exist, which Created ensures.
        /// </summary>
        private void CancelPictures()
        {
            pictureCancellationToken.Cancel();
            InitializePictureCancellationToken();
        }

        private void InitializePictureCancellationToken()
        {
            this.pictureCancellationToken = new CancellationTokenSource();
        }

        #region Initialize Components METHOD

        /// <summary>
        /// Builds the widget tree. Only the table panel, grid and no-data label are docked into
        /// mainPanel. The first row, second row and pagination panels are exposed through
        /// properties for the host to place.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UserClass = "DockPanel"
            };

            //First Row

            this.searchTextBox = CreateControl(() => new AutoCompleteControl(new AutoCompleteSuggestionsModel[0], new NWidgetFactory<AutoCompleteSuggestionsModel>(), SR.SearchHint));
            this.searchTextBox.GetWidget().VerticalPlacement = ENVerticalPlacement.Bottom;
            this.searchTextBox.AutoSearchType = AutoSearchOption.Delayed;
            // Typing completes into SearchTextBox_SearchCompleted.
            this.searchTextBox.FilterChanged += this.SearchTextBox_SearchCompleted;
            this.inLabel = new NLabel(SR.In) { TextAlignment = ENContentAlignment.MiddleCenter };

            // Items are filled later by RefreshFieldsDropDownAsync.
            this.fieldsDropDown = new NComboBox { VerticalPlacement = ENVerticalPlacement.Bottom }; //binding

            // Must run before the second row is assembled, because it creates quickFilterPanel,
            // which is added below.
            CreateQuickFilter();

            this.paginationStackPanel = new NStackPanel { Padding = new NMargins(20) };
            // Shares the view model's pagination state; page changes come back through
            // Pagination_PageChanged.
            this.pagination = new PaginationControl(viewModel.PaginationViewModel, false);
            this.pagination.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Center;
            this.pagination.PageChanged += Pagination_PageChanged;

            this.paginationStackPanel.Add(this.pagination);

            this.firstRowStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, Margins = new NMargins(20,20,20,0), HorizontalSpacing = 5 };
            var viewModeStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "ViewModePanel", VerticalPlacement = ENVerticalPlacement.Center, Margins = new NMargins(0, 0, 15, 0), HorizontalSpacing = 5, FitMode = ENStackFitMode.None, FillMode = ENStackFillMode.None };

            gridViewButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.GridView);
            tableListViewButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.TableView);

            this.gridViewButton.Click += this.ViewModeButton_Click;
            this.tableListViewButton.Click += this.ViewModeButton_Click;
            // Grid mode is marked active at start; LoadOperatorSpace may switch to table mode
            // later.
            this.gridViewButton.AddUserClass("Active");


            viewModeStackPanel.Add(gridViewButton);
            viewModeStackPanel.Add(tableListViewButton);

            this.firstRowStackPanel.Add(viewModeStackPanel);

            // Second Row

            this.secondRowStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(20, 15, 20, 20),
                FillMode = ENStackFillMode.Last,
                HorizontalSpacing = 8,
                MinHeight =63,
                MaxHeight = 63
            };

            this.secondRowRightSidePanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                VerticalPlacement = ENVerticalPlacement.Center,
                Visibility = ENVisibility.Hidden,
                FillMode = ENStackFillMode.Last
            };


            this.secondRowStackPanel.Add(this.searchTextBox);
            this.secondRowStackPanel.Add(this.inLabel);
            this.secondRowStackPanel.Add(this.fieldsDropDown);
            this.secondRowStackPanel.Add(this.quickFilterPanel);
            this.secondRowStackPanel.Add(this.secondRowRightSidePanel);

            //Table view

            this.tablePanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                FitMode = ENStackFitMode.Last,
                FillMode = ENStackFillMode.Last,
            };

            this.tableListView = CreateControl(() => new TableListView()); //binding 
            this.tableListView.OperatorSpaceTableKey = "CardholderTableView";
            this.tableListView.AllowReorderColumns = true;
            this.tableListView.RowContextMenuClick += this.contextMenuClick;
            this.tableListView.RowDoubleClick += this.tableDoubleClick;
            tableListView.GetWidget().Margins = new NMargins(20, 0);
            tableListView.GetWidget().VerticalPlacement = ENVerticalPlacement.Fit;

            //GridView

            this.gridView = CreateControl(() => new GridView(false) { PreventToggleUnselect = true });
            this.gridView.GetWidget().VerticalPlacement = ENVerticalPlacement.Top;
            this.gridView.SelectionChanged += this.GridView_SelectionChanged;

            //Panels and containers

            this.noDataLabel = new CH1Label(SR.NoCardholderMessage)
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };

            this.tablePanel.Add(tableListView);

            // All three share the centre area; the visibility bindings decide which one shows.
            this.mainPanel.Add(this.tablePanel, ENDockArea.Center);
            this.mainPanel.Add(this.gridView, ENDockArea.Center);
            this.mainPanel.Add(this.noDataLabel, ENDockArea.Center);
        }

        /// <summary>
        /// Switches view mode. It moves the "Active" class to the clicked button, updates the view
        /// model, raises GridViewActive and saves the mode to the operator space. It then renders
        /// the current list without fetching (reloadData false).
        /// </summary>
        private void ViewModeButton_Click(NEventArgs arg)
        {
            if (arg.CurrentTargetNode is NButton button)
            {
                if (button == gridViewButton)
                {
                    this.viewModel.GridViewIsSelected = true;
                    tableListViewButton.RemoveUserClass("Active");

                    if (!gridViewButton.HasUserClass("Active"))
                    {
                        gridViewButton.AddUserClass("Active");
                    }

                    this.GridViewActive?.Invoke(this, true);
                }
                else
                {
                    this.viewModel.GridViewIsSelected = false;
                    gridViewButton.RemoveUserClass("Active");

                    if (!tableListViewButton.HasUserClass("Active"))
                    {
                        tableListViewButton.AddUserClass("Active");
                    }

                    this.GridViewActive?.Invoke(this, false);
                }

                // Updates the visibility flags before rendering, because RefreshDataSource reads
                // the table's visibility to choose which view to render.
                this.viewModel.RefreshCardHoldeContainerVisibility();
                ApplicationContext.Current.OperatorSpace.Cards.CardholderViewMode = button == gridViewButton;

                this.RefreshDataSource(false, false, false, false);
            }
        }

        private void CreateQuickFilter()
        {
            this.quickFilterPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Bottom,
                HorizontalSpacing = 8
            };


            // The menu entries come from the view model's quick filter list. Choosing filters
            // raises Filtered, which QuickFilterOnFilterClicked handles.
            this.quickFilter = CreateControl(() => new QuickFilterControl(this.viewModel.GetQuickFilterList()));
            this.quickFilter.ShowFilterButtonPanel = false;
            this.quickFilter.FilterOnMenuItemClicked = true;
            this.quickFilter.Filtered += this.QuickFilterOnFilterClicked;

            this.clearAllFilter = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.ClearAllFilter);
            this.clearAllFilter.Click += this.ClearAllFilter_Click;

            this.quickFilterPanel.Add(quickFilter);
            this.quickFilterPanel.Add(clearAllFilter);
        }

        #endregion Initialize Components METHOD

        #region Data Refresh 

        /// <summary>
        /// Central refresh. reloadData fetches a new page; quickFilter and hasBeenDeleted only
        /// choose the empty-result message; isSearching is passed on to the fetch. With reloadData
        /// false, the current list is only re-rendered and pictures are not restarted. Cancellation
        /// is swallowed.
        /// </summary>
        public async Task RefreshDataSource(
            bool reloadData = true,
            bool quickFilter = false,
            bool hasBeenDeleted = false,
            bool isSearching = false)
        {
            try
            {
                this.View.IsBusy = true;

                IEnumerable<CardholderListItemViewModel> data;

                if (reloadData)
                {
                    try
                    {
                        // The page size is recomputed inside GetListAsync before fetching, so the
                        // page always fits the current space.
                        data = await this.GetListAsync(isSearching);
                        await viewModel.InitializePaginationAsync(true, CancellationToken);

                        // Pending picture loads belong to the old items, so they are cancelled
                        // before the list is replaced.
                        this.CancelPictures();

                        // The list is refilled in place rather than replaced, keeping the same
                        // object that was handed to the table's SetDataSource, so Update below
                        // shows the new rows.
                        this.list.Clear();
                        this.list.AddRange(data);

                        // Restores the selection by id. Find returns null when that card is not on
                        // this page, which clears the selection.
                        this.viewModel.SelectedCard = this.list.Find(q => q.Model.Id == this.viewModel.SelectedCardId);
                        this.tableListView.SelectedObject = this.viewModel.SelectedCard;

                    }
                    catch (SmartServiceExceptionBase ex)
                    {
                        // On a service error the old list stays, and the code goes on to render it
                        // and re-enable the inputs.
                        View.IsBusy = false;
                        ApplicationContext.Current.WindowManager.ShowError(SR.Error, ex.Message);
                    }
                }

                this.quickFilter.Enabled = true;
                this.fieldsDropDown.Enabled = true;
                this.searchTextBox.Enabled = true;

                if (list.Count == 0)
                {
                    this.viewModel.IsNoDataLabelVisible = true;
                    // Example: a quick-filter reload that returns 0 rows shows NoResultsFound and
                    // keeps the view visible; a plain reload with 0 rows shows NoCardholderMessage
                    // and hides both views.
                    noDataLabel.Text = quickFilter || hasBeenDeleted ? SR.NoResultsFound : SR.NoCardholderMessage;

                    if (noDataLabel.Text == SR.NoCardholderMessage)
                    { 
                        this.viewModel.IsGridViewVisible = false;
                        this.viewModel.IsTableViewVisible = false;
                    }
                }
                else
                {
                    this.viewModel.IsNoDataLabelVisible = false;
                    viewModel.RefreshCardHoldeContainerVisibility();
                }

                //not resfreshing tableview at the same timme gridview visible
                if (this.tableListView.GetWidget().Visibility == ENVisibility.Visible)
                {
                    //reloaded if null 
                    if (this.tableListView.DataSource == null)
                    {
                        // The first render gives the table its list and columns; later renders
                        // only call Update.
                        this.tableListView.SetDataSource<CardholderListItemViewModel>(list, await this.viewModel.GetColumns(this.CancellationToken));
                    }
                    else
                    {
                        this.tableListView.Update();
                    }
                }
                else
                {
                    this.RefreshGridView();
                }

                if (reloadData)
                {
                    this.LoadPictures();
                }

                this.View.IsBusy = false;
                this.CardHolderListLoaded?.Invoke(this.viewModel, EventArgs.Empty);
            }
            catch (OperationCanceledException)
            {
                // suppress
            }

        }

        /// <summary>
        /// Fits the page size to the visible space and returns true when it changed. Grid: columns
        /// = floor(width / 300) and rows = floor(height / 145); for example, 1250 by 600 gives 4 ×
        /// 4 = 16. Table: floor((height − 58) / 62), at least 1; for example, 700 gives floor(642 /
        /// 62) = 10. Without a CScrollContent ancestor the value stays 26. The grid result is not
        /// clamped, so a width under 300 gives 0.
        /// </summary>
        private bool RefreshNumberOfCardsAllowedOnPage()
        {
            int calculatedNumberOfCards = 26;

            //arbitrary value in case no scroll container was found
            if (this.viewModel.IsGridViewVisible)
            {
                var newTileCellWidth = 290d;
                var cellWidth = 135d;

                var horizontalSpacing = 10;
                var numberOfColumns = Math.Floor((gridView.GetWidget().Width) / (newTileCellWidth + horizontalSpacing));
                var scrollContent = this.mainPanel.GetFirstAncestorOfType<CScrollContent>();
                if (scrollContent != null)
                {
                    var verticalSpacing = 10d;
                    var numberOfRows = Math.Floor((scrollContent.Height) / (cellWidth + verticalSpacing));
                    calculatedNumberOfCards = (int)(numberOfColumns) * (int)(numberOfRows);
                }
            }
            else
            {
                var pictureDim = 50d;
                var padding = 8d;
                var rowHeight = 62d;
                var scrollContent = this.mainPanel.GetFirstAncestorOfType<CScrollContent>();

                if (scrollContent != null)
                {
                    calculatedNumberOfCards = (int)Math.Floor((scrollContent.Height - pictureDim - padding) / rowHeight);
                    calculatedNumberOfCards = Math.Max(1, calculatedNumberOfCards);
                }
            }


            // A new size invalidates the old offset, so paging restarts at page 1 with start value
            // 0.
            if (viewModel.CardOptions.NumberOfCards != calculatedNumberOfCards)
            {
                viewModel.CardOptions.NumberOfCards = calculatedNumberOfCards;
                viewModel.UpdateMaxPage(calculatedNumberOfCards);
                viewModel.PaginationViewModel.CurrentPage = 1;
                viewModel.CardOptions.ListStartValue = 0;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Recomputes the page size, then fetches through the view model. The first callback
        /// removes the picture controls of the items being discarded; the second creates a picture
        /// control for each new item. A null page size is passed as 0.
        /// </summary>
        private async Task<IEnumerable<CardholderListItemViewModel>> GetListAsync(bool isSearching = false)
        {
            this.RefreshNumberOfCardsAllowedOnPage();
            await viewModel.InitializePaginationAsync(false, CancellationToken);
            return await this.viewModel.GetListAsync(
                items => this.RemoveControls(items.Select(i => i.CardholderPictureControl)),
                   item => item.CardholderPictureControl = this.CreateControl(() => new CardholderListItemPictureControl(item, true)),
                   isSearching,
                   this.viewModel.CardOptions.NumberOfCards.GetValueOrDefault(),
                   CancellationToken);
        }

        /// <summary>
        /// Rebuilds every tile from list on each call. Context menus are attached only when the
        /// view model returns items.
        /// </summary>
        private void RefreshGridView()
        {
            var gridViewItems = new List<CardHolderGridViewItem>();

            foreach (var item in this.list)
            {
                var node = new CardHolderGridViewItem(item);
                node.DoubleClick -= this.gridViewItem_DoubleClick;
                node.DoubleClick += this.gridViewItem_DoubleClick;

                var contextMenuItems = this.viewModel.GetRowRightClickList();

                if (contextMenuItems != null)
                {
                 
                    node.SetContextMenuItems(contextMenuItems, false, null, true);
                    node.ContextMenuItemClicked -= this.contextMenuClick;
                    node.ContextMenuItemClicked += this.contextMenuClick;
                }

                gridViewItems.Add(node);
            }

            this.gridView.Items = gridViewItems;
            this.gridView.Refresh();
            if (this.viewModel.SelectedCard != null)
            {
                // First throws if no tile holds SelectedCard, so SelectedCard must be an item of
                // list when this runs.
                this.gridView.Items.First(q => ((CardHolderGridViewItem)q).CardholderViewModel == this.viewModel.SelectedCard).SelectItem();
            }

            // Only when hosted in CardholderMainView, the tab view is sized to the grid. The
            // handler is detached before attaching so repeated refreshes keep a single
            // subscription.
            if (this.View is CardholderMainView cardholderMainView)
            {
                cardholderMainView.SetTabViewSize(this.GetGridViewDesiredHeight(cardholderMainView));
                cardholderMainView.TabChanged -= this.View_TabChanged;
                cardholderMainView.TabChanged += this.View_TabChanged;
            }

        }

        private void View_TabChanged(NEventArgs args)
        {
            if (this.View is CardholderMainView cardholderView)
            {
                cardholderView.SetTabViewSize(GetGridViewDesiredHeight(cardholderView));
            }
        }
    
        /// <summary>
        /// Takes the view width minus the left and right insets of both the view and mainPanel. For
        /// example, 1200 wide with insets 10 + 10 and 20 + 20 passes 1140 to the grid.
        /// </summary>
        private double GetGridViewDesiredHeight(CardholderMainView view)
        {
            var viewWidget = view.GetWidget();
            var viewInsets = viewWidget.GetInsets();
            var panelInsets = this.mainPanel.GetInsets();
            return this.gridView.DesiredHeightInTabViewBase(viewWidget.Width - viewInsets.Left - viewInsets.Right - panelInsets.Left - panelInsets.Right);
        }
    
        #endregion

        #region Event Handlers 

        /// <summary>
        /// Applies the chosen field and reloads with quickFilter true, so an empty result reads "no
        /// results found".
        /// </summary>
        private async void FieldsDropDown_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var item = NNodeCollectionDataBinding<NComboBoxItemCollection, NComboBoxItem, CardInfoLabelModel>.GetDataBoundItem(((NComboBox)arg.TargetNode).SelectedItem);

            this.viewModel.FilterUsingDropDownCardInformations(item);

            await this.RefreshDataSource(true, true);
            
            this.VerifyResetButton();
        }

        /// <summary>
        /// Clears the remembered selection id and recomputes the page size first. The view model is
        /// told whether the size changed before the reload.
        /// </summary>
        private async void Pagination_PageChanged(object sender, PaginationEventArgs e)
        {
            this.viewModel.SelectedCardId = 0;
            var calculatedNumberOfCardsAllowed = this.RefreshNumberOfCardsAllowedOnPage();
            viewModel.ReloadDataFromPageChange(pagination,e, calculatedNumberOfCardsAllowed);
            await RefreshDataSource();
        }

        /// <summary>
        /// Each drop-down entry shows the column's PrimaryName.
        /// </summary>
        private void CardDataBinding_CreateItemNode(NCreateItemNodeEventArgs<NComboBoxItem, CardInfoLabelModel> arg)
        {
            var item = arg.Item;
            arg.Node = new NComboBoxItem(item.PrimaryName);
        }

        #endregion

        /// <summary>
        /// Each menu item's Tag holds its QuickFilterItem. The count is kept for VerifyResetButton.
        /// </summary>
        private async void QuickFilterOnFilterClicked(object sender, ContextMenuFilterEventArgs contextMenuFilterEventArgs)
        {
            var selectedQuickFilterItems = contextMenuFilterEventArgs.Items.Select(x => (QuickFilterItem)x.Tag);
            this.selectedFiltersCount = selectedQuickFilterItems.Count();

            this.viewModel.FilterUsingQuickFilter(selectedQuickFilterItems);
            await this.RefreshDataSource(true, true);

            this.VerifyResetButton();
        }

        /// <summary>
        /// Enables clear-all when any quick filter is set, the search text is not blank, or the
        /// sort field is set and differs from "USERNAME". A null or "USERNAME" sort with no filters
        /// and empty text disables it.
        /// </summary>
        private void VerifyResetButton()
        {
            if (selectedFiltersCount > 0 ||
                !string.IsNullOrWhiteSpace(searchTextBox.SearchText) ||
                (viewModel.CardOptions.FieldNameOrderBy != null && viewModel.CardOptions.FieldNameOrderBy != "USERNAME"))
            {
                clearAllFilter.Enabled = true;
            }
            else
            {
                clearAllFilter.Enabled = false;
            }
        }

        /// <summary>
        /// Subscribed in the constructor. A display-type change alters the space per item, so the
        /// page size is recomputed before a full reload.
        /// </summary>
        private async void ViewModel_DisplayTypeChanged(object sender, EventArgs e)
        {
            this.RefreshNumberOfCardsAllowedOnPage();
            await this.RefreshDataSource();
        }

        
    }
}
