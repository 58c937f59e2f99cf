/*
 * Builds and runs the left side panel of the access level screen: a site combo box, two buttons
 * that switch the list between access levels and doors, a search box and a list box. Created loads
 * the view model, fills the combo box from the system service and picks a default site. Each site
 * change then reloads the list through ReloadListBoxAsync or SetDoorActiveAsync, depending on the
 * view model's door view flag. Selecting an item hands the list selection to the view model and
 * reloads its data. IsDirty and CanDestroy guard site and item switches, and AlreadyChanged plus
 * the Previous properties let a refused switch be undone without a nested reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel
{
    public class AccessLevelLeftControl : ControlBase
    {
        /// <summary>
        /// Set after the first full Created pass, so combo box items, bindings and commands are
        /// built only once even if Created runs again; the view model data is still reloaded on
        /// every pass.
        /// </summary>
        private bool dataLoaded;
        private AccessLevelViewModel viewModel;
        private NStackPanel mainPanel;
        private NStackPanel buttonPanel;
        private NStackPanel doorViewListBoxItemPanel;
        private NStackPanel topPanel;
        private NStackPanel searchBoxStackPanel;
        private NScrollContent scrollContent;
        private NStackPanel listAndEmptyLabel;
        private CComboBox dataRootsComboBox;
        private CSectionButton accessLevelsViewButton;
        private CSectionButton doorsViewButton;
        private AutoCompleteControl searchBox;
        private CListBox listBox;
        private NLabel accessLevelLabel;
        private NLabel doorViewLabel;
        private CH3Label noResultsLabel;
        private NLabel doorListItemLabel;
        private CImageBoxVariable elevatorDoorSymbolBox;

        /// <summary>
        /// The whole widget tree is built here, before Created, so GetWidget can return mainPanel
        /// as soon as the control exists; data and bindings come later in Created.
        /// </summary>
        public AccessLevelLeftControl(AccessLevelViewModel accessLevelViewModel)
        {
            viewModel = accessLevelViewModel;
            InitializeComponents();
        }

        public event EventHandler<NMouseButtonEventArgs> ListBoxDoubleClick;

        public bool IsDoorViewSelected { get; set; }

        /// <summary>
        /// Access levels from the previous ReloadListBoxAsync; comparing against them finds newly
        /// added ids so the first new one can be selected. Null until the first reload, which
        /// therefore treats nothing as new.
        /// </summary>
        private List<AccessLevelFieldModel> OldItemList { get; set; }

        /// <summary>
        /// Last list item accepted as the current selection; restored when the user refuses to
        /// discard unsaved changes.
        /// </summary>
        private NListBoxItem PreviousItem { get; set; }

        /// <summary>
        /// Combo box item last accepted; restored when a site switch is refused, and compared by
        /// DataRootModel Id to tell a real change from a reselection of the same site.
        /// </summary>
        private NComboBoxItem PreviousComboBoxItem { get; set; }

        /// <summary>
        /// Re-entrancy flag shared by the combo box and list handlers: while it is true, a nested
        /// selection event returns without reloading. Each handler clears it again when its own
        /// work is done.
        /// </summary>
        private bool AlreadyChanged { get; set; }

        public override async void Created()
        {
            base.Created();

            try
            {
                // A cancellation ends the pass quietly through the empty catch; if it happens
                // before dataLoaded is set, the next Created repeats the one-time setup.
                View.IsBusy = true;

                // load data
                await this.viewModel.LoadDataAsync(CancellationToken);

                // The combo box must hold its items before SetDefaultSiteComboBoxItem picks an
                // index; setting that index goes through the change handler wired in
                // InitializeComponents.
                if (!dataLoaded)
                {
                    // third initialize combo box
                    await this.InitializeSiteComboBoxAsync();

                    //fourth initialize bindings
                    InitializeBindings();

                    //initialize form commands
                    InitializeCommands();

                    //fifth set initial combo box value
                    SetDefaultSiteComboBoxItem();

                    dataLoaded = true;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Cleared whether the load completes, is cancelled or fails.
                View.IsBusy = false;
            }
        }

        /// <summary>
        /// Fetches the data roots, stores them on the view model as a list and adds one combo item
        /// per root with the model in Tag; the selection handler casts that Tag back to
        /// DataRootModel to compare Ids.
        /// </summary>
        private async Task InitializeSiteComboBoxAsync()
        {
            this.viewModel.DataRoots = (await ApplicationContext.Current.SystemService.GetDataRootsAsync(CancellationToken)).ToList();

            foreach (var model in viewModel.DataRoots)
            {
                var comboBoxItem = new NComboBoxItem(model.Description) { Tag = model };
                this.dataRootsComboBox.Items.Add(comboBoxItem);
            }
        }

        private void SetDefaultSiteComboBoxItem()
        {
            // Looks up the operator's remembered site by Id; FirstOrDefault gives null when none
            // matches.
            var trackingModel = viewModel.DataRoots.FirstOrDefault(d => d.Id == viewModel.OperatorSpaceDefaultSiteSelection);

            // Worked numbers: a remembered site at list position 0 gives index 1, at position 2
            // gives 3; with no match IndexOf returns -1 and the result is 0.
            var selectedIndex = viewModel.DataRoots.ToList().IndexOf(trackingModel) + 1;

            // Otherwise, with exactly two combo items, index 1 is chosen.
            if (selectedIndex != -1)
            {
                this.dataRootsComboBox.SelectedIndex = selectedIndex;
                // Recording the chosen item lets the change handler compare later picks against
                // it.
                this.PreviousComboBoxItem = this.dataRootsComboBox.SelectedItem;
            }
            else
            {
                if (this.dataRootsComboBox.Items.Count == 2)
                {
                    this.dataRootsComboBox.SelectedIndex = 1;
                    this.PreviousComboBoxItem = this.dataRootsComboBox.SelectedItem;
                }
            }
        }

        /// <summary>
        /// Reloads the left list for the current site: access levels when the door view flag is
        /// off, doors when it is on, and only the placeholder when no site is selected. Floors are
        /// then fetched whenever the combo box has a selection, in either view.
        /// </summary>
        private async Task DataRootsComboBox_SelectedItemChanged()
        {
            if (this.viewModel.SelectedDataRoot != null && viewModel.OperatorSpaceAccessLevelDoorViewSelected == false)
            {
                this.viewModel.PlaceHolderVisibility = ENVisibility.Collapsed;
                this.viewModel.DoorAccessLevelVisibility = ENVisibility.Collapsed;

                await this.ReloadListBoxAsync();
            }
            else if (this.viewModel.SelectedDataRoot != null && viewModel.OperatorSpaceAccessLevelDoorViewSelected)
            {
                await this.SetDoorActiveAsync();
            }
            else
            {
                this.viewModel.AccessLevelVisibility = ENVisibility.Collapsed;
                this.viewModel.DoorAccessLevelVisibility = ENVisibility.Collapsed;
                this.viewModel.PlaceHolderVisibility = ENVisibility.Visible;
                this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
            }

            if (dataRootsComboBox.SelectedIndex != -1)
            {
                await viewModel.GetFloorsAsync(CancellationToken);
            }
        }

        /// <summary>
        /// Rebuilds the access level list for the selected site and decides which item ends up
        /// selected. Within the loop a later match overrides an earlier one: the first id not in
        /// OldItemList and the remembered id both select their item. After the loop the first item
        /// is selected when clearPreviousSelection is true, or when nothing is selected and nothing
        /// is new.
        /// </summary>
        public async Task ReloadListBoxAsync(bool clearPreviousSelection = false)
        {
            if (viewModel.SelectedDataRoot != null)
            {
                // Deselects the current item before Items is replaced, so no item from the old
                // list stays selected.
                if (listBox.Selection.SelectedCount >= 1)
                {
                    this.listBox.Selection.ToggleSelect(this.listBox.Selection.FirstSelected);
                }

                // 0 means no remembered selection; with clearPreviousSelection the remembered
                // access level id is ignored.
                var previousSelection = clearPreviousSelection ? 0 : viewModel.OperatorSpaceDefaultAccessLevelSelection;
                this.listBox.Items = new NListBoxItemCollection();

                this.viewModel.AccessLevelFieldModels =
                    await ApplicationContext.Current.AccessLevelService.GetListByOwnerAsync(viewModel.SelectedDataRoot.Id, CancellationToken);

                IEnumerable<AccessLevelFieldModel> tempList;
                // tempList is a deferred query that reads this.OldItemList each time it is
                // enumerated, so it must be used before OldItemList is replaced at the end of this
                // method; ToList first copies the fetched models.
                if (this.OldItemList != null)
                {
                    tempList = this.viewModel.AccessLevelFieldModels.ToList()
                        .Where(q => !this.OldItemList.Any(k => k.Id == q.Id));
                }
                else
                {
                    tempList = new List<AccessLevelFieldModel>();
                }

                // With no access levels, a new item that is not part of Items is given the single
                // selection.
                if (!this.viewModel.AccessLevelFieldModels.Any())
                {
                    this.listBox.Selection.SingleSelect(new NListBoxItem());
                }
                else
                {
                    // Example: old ids {1, 2}, fetched {1, 2, 5}, remembered id 2. Item 2 is
                    // selected first, then item 5, the first new id, overrides it, so 5 stays
                    // selected.
                    foreach (var model in this.viewModel.AccessLevelFieldModels)
                    {
                        // third, create the objects to be added
                        NListBoxItem item = new NListBoxItem(model.Description)
                        {
                            Tag = model
                        };
                        this.listBox.Items.Add(item);

                        // forth, select them
                        if (tempList.Any() && tempList.First().Id == model.Id)
                        {
                            this.listBox.Selection.SingleSelect(item);
                        }

                        if (previousSelection != 0 && model.Id == previousSelection)
                        {
                            this.listBox.Selection.SingleSelect(item);
                        }
                    }
                }

                // With an empty list the no-access panel is shown only in the access level view;
                // in the door view both visibilities keep their values.
                if (this.listBox.Items?.Count > 0)
                {
                    this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
                    this.viewModel.AccessLevelVisibility = ENVisibility.Visible;
                }
                else if (IsDoorViewSelected == false)
                {
                    this.viewModel.NoAccessPanelVisibility = ENVisibility.Visible;
                    this.viewModel.AccessLevelVisibility = ENVisibility.Collapsed;
                }

                // always select the first item if the list on search empty
                if (this.listBox.Items?.Count > 0)
                {
                    // && binds tighter than ||, so clearPreviousSelection alone forces the first
                    // item; otherwise the first item is chosen only when nothing is selected and
                    // no new item was found.
                    if (clearPreviousSelection || this.listBox.Selection?.SelectedCount == 0 && !tempList.Any())
                    {
                        this.listBox.Selection.SingleSelect(this.listBox.Items[0]);
                    }
                }

                // Snapshot kept for the next reload's new-item comparison.
                this.OldItemList = this.viewModel.AccessLevelFieldModels.ToList();
            }
        }

        /// <summary>
        /// All three bindings are one-way from LeftControlVisibility, so the view buttons and
        /// search box, collapsed in InitializeComponents, appear only once the view model shows the
        /// left controls, as the site handler does on a site change.
        /// </summary>
        private void InitializeBindings()
        {
            _ = this.Binding(this.viewModel, p => p.LeftControlVisibility)
                .On(this.doorsViewButton, p => p.Visibility)
                .OneWay();

            _ = this.Binding(this.viewModel, p => p.LeftControlVisibility)
                .On(this.accessLevelsViewButton, p => p.Visibility)
                .OneWay();

            _ = this.Binding<AccessLevelViewModel, ENVisibility>(this.viewModel, p => p.LeftControlVisibility)
                .On(this.searchBoxStackPanel, p => p.Visibility)
                .OneWay();
        }

        /// <summary>
        /// Each click runs its async handler, which disables its own button while the switch runs
        /// and re-enables it in finally.
        /// </summary>
        private void InitializeCommands()
        {
            // Button Commands
            _ = this.Command(async () => await this.DoorViewButtonClick()).ClickOn(this.doorsViewButton);
            _ = this.Command(async () => await this.AccessLevelButtonClick()).ClickOn(this.accessLevelsViewButton);
        }

        /// <summary>
        /// Handles every site index change. Clearing the combo box (index -1) empties the list,
        /// sets the remembered site and access level to -1 and cancels pending work. A change to a
        /// different site is ignored while AlreadyChanged is set. With unsaved changes the combo
        /// box first returns to the previous item, and only if CanDestroy agrees is the new index
        /// selected and the list reloaded; if it refuses, AlreadyChanged is set and the previous
        /// item stays.
        /// </summary>
        private async void DataRootsComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            var tabView = (TabViewBase)(object)View;

            try
            {
                tabView.IsLeftBusy = false;

                // clear table before going out if combobox is cleared
                if (this.dataRootsComboBox.SelectedIndex == -1)
                {
                    this.listBox.Items.Clear();
                    this.viewModel.SelectedDataRoot = null;
                    this.viewModel.OperatorSpaceDefaultSiteSelection = -1;
                    this.viewModel.OperatorSpaceDefaultAccessLevelSelection = -1;
                    this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
                    this.PreviousComboBoxItem = null;

                    this.Cancel(true);
                    return;
                }

                // Counts as different when either item is null; with both present, only when the
                // previous item has a Tag and the DataRootModel Ids differ. Example: previous Id
                // 4, picked Id 7 is different; picking Id 4 again is not, so nothing reloads.
                bool isDifferentItem = this.dataRootsComboBox.SelectedItem != null && this.PreviousComboBoxItem != null
                    ? this.PreviousComboBoxItem.Tag != null && ((DataRootModel)this.dataRootsComboBox.SelectedItem.Tag).Id != ((DataRootModel)this.PreviousComboBoxItem.Tag).Id
                    : true;

                if (isDifferentItem)
                {
                    if (this.AlreadyChanged)
                    {
                        return;
                    }

                    this.viewModel.PlaceHolderVisibility = ENVisibility.Collapsed;
                    this.viewModel.LeftControlVisibility = ENVisibility.Visible;

                    // Reverting before calling CanDestroy leaves the old site selected if
                    // discarding is refused.
                    if (this.View.IsDirty)
                    {
                        this.dataRootsComboBox.SelectedItem = this.PreviousComboBoxItem;
                        if (this.View.CanDestroy())
                        {
                            tabView.IsLeftBusy = true;

                            this.AlreadyChanged = false;
                            this.View.IsDirty = false;

                            // The index is the event's new value, the site just picked; -1 becomes
                            // 0 after cancelling pending work, and the item at that index is then
                            // selected again.
                            int oldIndex = (int)arg.NewValue;

                            if (oldIndex == -1)
                            {
                                oldIndex = oldIndex + 1;

                                tabView.IsLeftBusy = false;
                                this.Cancel(true);
                            }

                            var comboBoxItem = this.dataRootsComboBox.Items[oldIndex];

                            this.dataRootsComboBox.SelectedItem = comboBoxItem;
                            this.viewModel.SelectedDataRootComboBoxItem = comboBoxItem;
                            this.PreviousComboBoxItem = comboBoxItem;

                            await this.DataRootsComboBox_SelectedItemChanged();
                        }
                        else
                        {
                            // With a cleared combo box pending work is cancelled; AlreadyChanged
                            // is then set so a nested change event from restoring
                            // PreviousComboBoxItem returns early.
                            if ((int)arg.NewValue == -1)
                            {
                                tabView.IsLeftBusy = false;
                                this.Cancel(true);
                            }

                            // cancel change
                            this.AlreadyChanged = true;
                            this.dataRootsComboBox.SelectedItem = this.PreviousComboBoxItem;
                        }
                    }
                    else
                    {
                        // Clean path: the picked item is accepted at once and the list reloaded
                        // under the left busy indicator.
                        tabView.IsLeftBusy = true;
                        this.viewModel.SelectedDataRootComboBoxItem = this.dataRootsComboBox.SelectedItem;
                        this.PreviousComboBoxItem = this.dataRootsComboBox.SelectedItem;

                        await this.DataRootsComboBox_SelectedItemChanged();
                        tabView.IsLeftBusy = false;
                    }

                    // Cleared after the switch so the next user change is processed.
                    this.AlreadyChanged = false;
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled reload ends quietly; finally still clears the left busy flag.
                return;
            }
            finally
            {
                tabView.IsLeftBusy = false;
            }
        }

        /// <summary>
        /// Only double clicks are forwarded through ListBoxDoubleClick, with the original mouse
        /// arguments.
        /// </summary>
        private void ListBox_MouseDown(NMouseButtonEventArgs arg)
        {
            if (arg.ButtonEvent == ENMouseButtonEvent.DoubleClick)
            {
                this.ListBoxDoubleClick.Invoke(this, arg);
            }
        }

        /// <summary>
        /// Marks the access level view active, with CRUD buttons shown, door panels hidden and the
        /// placeholder shown only without a site. The reload then goes through
        /// DataRootsComboBox_SelectedItemChanged, which takes the access level branch because the
        /// caller has cleared the door view flag first.
        /// </summary>
        private async Task SetAccessLevelViewActive()
        {
            this.IsDoorViewSelected = false;
            this.viewModel.NoDoorsVisibility = ENVisibility.Collapsed;

            this.accessLevelsViewButton.AddUserClass("Active");
            this.doorsViewButton.RemoveUserClass("Active");
            this.viewModel.DoorAccessLevelVisibility = ENVisibility.Collapsed;
            this.viewModel.CrudButtonsPanelVisibility = ENVisibility.Visible;

            if (viewModel.SelectedDataRoot != null)
            {
                this.viewModel.PlaceHolderVisibility = ENVisibility.Collapsed;
            }
            else
            {
                this.viewModel.AccessLevelVisibility = ENVisibility.Collapsed;
                this.viewModel.PlaceHolderVisibility = ENVisibility.Visible;
                this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
            }

            await this.DataRootsComboBox_SelectedItemChanged();
        }

        /// <summary>
        /// With unsaved changes the switch happens only if CanDestroy agrees; otherwise the door
        /// view and its flag stay as they are.
        /// </summary>
        private async Task AccessLevelButtonClick()
        {
            try
            {
                this.accessLevelsViewButton.Enabled = false;
                this.View.IsBusy = false;

                if (this.View.IsDirty)
                {
                    if (this.View.CanDestroy())
                    {
                        this.viewModel.OperatorSpaceAccessLevelDoorViewSelected = false;
                        this.View.IsBusy = true;
                        this.View.IsDirty = false;

                        await this.SetAccessLevelViewActive();
                    }
                }
                else
                {
                    this.viewModel.OperatorSpaceAccessLevelDoorViewSelected = false;
                    this.View.IsBusy = true;
                    await this.SetAccessLevelViewActive();
                }
            }
            finally
            {
                this.View.IsBusy = false;
                this.accessLevelsViewButton.Enabled = true;
            }
        }

        /// <summary>
        /// Both door view flags are set before loading, so later site changes also reload doors.
        /// </summary>
        private async Task DoorViewButtonClick()
        {
            try
            {
                this.doorsViewButton.Enabled = false;
                this.IsDoorViewSelected = true;
                this.viewModel.OperatorSpaceAccessLevelDoorViewSelected = true;
                await this.SetDoorActiveAsync();
            }
            finally
            {
                this.doorsViewButton.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the door view and, with a site selected, lists its doors sorted by description.
        /// Each item's content is a panel with the name and, for elevator cabs, an elevator icon;
        /// Text is also set because SearchBox_FilterChanged matches on Text. The remembered id is
        /// tried first, else the first door, and PreviousItem follows the choice so a refused
        /// switch can return to it.
        /// </summary>
        private async Task SetDoorActiveAsync()
        {
            this.accessLevelsViewButton.RemoveUserClass("Active");
            this.doorsViewButton.AddUserClass("Active");
            this.viewModel.DoorAccessLevelVisibility = ENVisibility.Visible;
            this.viewModel.AccessLevelVisibility = ENVisibility.Collapsed;

            if (viewModel.SelectedDataRoot != null)
            {
                this.viewModel.DoorAccessLevelVisibility = ENVisibility.Visible;
                this.viewModel.CrudButtonsPanelVisibility = ENVisibility.Collapsed;
                this.viewModel.PlaceHolderVisibility = ENVisibility.Collapsed;
            }
            else
            {
                this.viewModel.DoorAccessLevelVisibility = ENVisibility.Collapsed;
                this.viewModel.CrudButtonsPanelVisibility = ENVisibility.Visible;
                this.viewModel.PlaceHolderVisibility = ENVisibility.Visible;
                this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
            }

            if (this.viewModel.SelectedDataRoot != null)
            {
                this.listBox.Items.Clear();
                var doorFieldsModels = await ApplicationContext.Current.DoorService.GetListOwnerAsync(viewModel.SelectedDataRoot.Id, false, DoorExtraFieldType.All, CancellationToken);

                if (doorFieldsModels.Any())
                {
                    foreach (var model in doorFieldsModels.OrderBy(q => q.Description))
                    {
                        // These fields are overwritten for each door, so after the loop they hold
                        // only the last door's widgets.
                        this.doorViewListBoxItemPanel = new NStackPanel()
                        {
                            Direction = ENHVDirection.LeftToRight,
                            FitMode = ENStackFitMode.First,
                            FillMode = ENStackFillMode.Equal,
                            HorizontalSpacing = 5,
                            UserClass = "AccessLevelDoorViewListBoxPanel"
                        };

                        this.doorListItemLabel = new NLabel(model.Description)
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Left,
                        };
                        this.doorViewListBoxItemPanel.Add(this.doorListItemLabel);

                        if (model.ElevatorCab == true)
                        {
                            this.elevatorDoorSymbolBox = new CImageBoxVariable(CResources.Image_Devices_elevator_close_normal_small_png)
                            {
                                UserClass = "AccessLevelFloorGroupDoorViewSymbol",
                                InverseImage = CResources.Image_Devices_elevator_close_inverse_small_png,
                            };
                            this.doorViewListBoxItemPanel.Add(this.elevatorDoorSymbolBox);
                        }

                        var item = new NListBoxItem(this.doorViewListBoxItemPanel)
                        {
                            Text = model.Description
                        };
                        item.Tag = model;
                        this.listBox.Items.Add(item);

                        // OperatorSpaceDefaultAccessLevelSelection serves as the remembered door
                        // id here; Selection_SelectionChanged stores the selected door's Id in it.
                        if (viewModel.OperatorSpaceDefaultAccessLevelSelection != 0 && model.Id == viewModel.OperatorSpaceDefaultAccessLevelSelection)
                        {
                            this.listBox.Selection.SingleSelect(item);
                            PreviousItem = item;
                        }
                    }

                    if (this.listBox.Items.Count > 0 && this.listBox.Selection.SelectedCount == 0)
                    {
                        this.listBox.Selection.SingleSelect(this.listBox.Items[0]);
                        PreviousItem = this.listBox.Items[0];
                    }
                }
                else
                {
                    // With no doors, the empty-door message replaces the list panel.
                    this.viewModel.DoorAccessLevelVisibility = ENVisibility.Collapsed;
                    this.viewModel.NoDoorsVisibility = ENVisibility.Visible;
                    this.viewModel.NoAccessPanelVisibility = ENVisibility.Collapsed;
                }
            }

            // With nothing selected the door access levels from before are cleared, so rows of an
            // earlier door do not remain.
            if (this.listBox.Selection.SelectedCount == 0)
            {
                this.viewModel.DoorAccessLevels.Clear();
            }

            // The view model receives the list's selection object itself, and
            // CheckDoorViewEmptyState runs with it in place.
            this.viewModel.DoorOrAccessLevelSelection = this.listBox.Selection;
            this.viewModel.CheckDoorViewEmptyState();
        }

        /// <summary>
        /// Hides items whose Text is null or does not ContainsIgnore the typed text, shows the
        /// rest, and swaps the list for the no-results label when nothing matches.
        /// </summary>
        private void SearchBox_FilterChanged(object sender, AutoCompleteEventArgs e)
        {
            bool isFound = true;
            bool resultsAvailable = false;
            for (int i = 0; i < this.listBox.Items.Count; i++)
            {
                if (this.listBox.Items[i].Text != null && this.listBox.Items[i].Text.ContainsIgnore(e.AutoSearchBoxText))
                {
                    this.listBox.Items[i].Visibility = ENVisibility.Visible;
                    // isFound is always true, so resultsAvailable becomes true once any item
                    // matches.
                    resultsAvailable |= isFound;
                }
                else
                {
                    this.listBox.Items[i].Visibility = ENVisibility.Collapsed;
                }
            }

            if (resultsAvailable)
            {
                this.listBox.Visibility = ENVisibility.Visible;
                this.noResultsLabel.Visibility = ENVisibility.Collapsed;
            }
            else
            {
                this.listBox.Visibility = ENVisibility.Collapsed;
                this.noResultsLabel.Visibility = ENVisibility.Visible;
            }
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        public void ResetSearchField()
        {
            this.searchBox.SearchText = string.Empty;
        }

        /// <summary>
        /// Runs on each list selection and is ignored while AlreadyChanged is set. Otherwise the
        /// list is disabled and pending work cancelled. With unsaved changes and a different item,
        /// CanDestroy decides: yes loads the new item, no restores PreviousItem. Every path ends by
        /// clearing AlreadyChanged and re-enabling the list.
        /// </summary>
        private async void Selection_SelectionChanged(NEventArgs arg)
        {
            if (!this.AlreadyChanged)
            {

                this.listBox.Enabled = false;

                if (this.CancellationToken.CanBeCanceled)
                {
                    try
                    {
                        // An OperationCanceledException from cancelling is swallowed so the switch
                        // continues.
                        Cancel(true);
                    }
                    catch (OperationCanceledException)
                    {
                      
                    }
                }
                if (this.View.IsDirty && this.listBox.Selection.FirstSelected != this.PreviousItem)
                {
                    if (this.View.CanDestroy())
                    {
                        ((TabViewBase)(object)View).IsCenterBusy = true;
                        this.AlreadyChanged = true;
                        this.View.IsDirty = false;
                        this.PreviousItem = this.listBox.Selection.FirstSelected;
                        this.viewModel.DoorOrAccessLevelSelection = this.listBox.Selection;
                        await this.LoadSelectedDataAsync();
                    }
                    else
                    {
                        this.AlreadyChanged = true;
                        // A fresh selection object puts PreviousItem back, and this handler must
                        // be attached to it again, because the subscription made in
                        // InitializeComponents belongs to the replaced object.
                        this.listBox.Selection = new NListBoxSelection();
                        listBox.Selection.SingleSelect(this.PreviousItem);
                        listBox.Selection.Selected += this.Selection_SelectionChanged;
                    }
                }
                else
                {
                    this.AlreadyChanged = true;

                    ((TabViewBase)(object)View).IsCenterBusy = true;

                    this.PreviousItem = this.listBox.Selection.FirstSelected;
                    this.viewModel.DoorOrAccessLevelSelection = this.listBox.Selection;

                    await this.LoadSelectedDataAsync();
                }

                // Only doors are remembered here: the selected door's Id becomes the default that
                // SetDoorActiveAsync selects on its next reload.
                if (this.PreviousItem?.Tag is DoorFieldModel door)
                {
                    this.viewModel.OperatorSpaceDefaultAccessLevelSelection = door.Id;
                }
            }

            this.AlreadyChanged = false;
            this.listBox.Enabled = true;
        }

        /// <summary>
        /// Loads the selected door's or access level's data; a failed load is shown, and the
        /// center panel is no longer busy either way.
        /// </summary>
        private async Task LoadSelectedDataAsync()
        {
            try
            {
                // Callers set DoorOrAccessLevelSelection before this call, so the view model loads
                // data for the item just chosen.
                await this.viewModel.LoadDataAsync(this.CancellationToken);
            }
            catch (Exception ex)
            {
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
            }
            finally
            {
                ((TabViewBase)(object)View).IsCenterBusy = false;
            }
        }

        /// <summary>
        /// Builds the widget tree: mainPanel stacks topPanel (site combo, view buttons, search box)
        /// over listAndEmptyLabel, where SearchBox_FilterChanged shows either the list or the
        /// no-results label. Being called from the constructor, the event handlers are in place
        /// before Created sets the combo box index. Buttons and search box start collapsed until
        /// the LeftControlVisibility binding shows them, and the access level button starts Active
        /// to match the initial view.
        /// </summary>
        public void InitializeComponents()
        {
            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalSpacing = 15,
                FitMode = ENStackFitMode.Last,
                BorderThickness = NMargins.Zero,
                UserClass = "AutoCompleteSideBar"
            };

            this.topPanel = new NStackPanel()
            {
                VerticalSpacing = 15,
                UserClass = "SideTopBar"
            };

            this.dataRootsComboBox = new CComboBox()
            {
                Hint = SR.SelectComponentEllipsis,
            };
            this.dataRootsComboBox.SelectedIndexChanged += this.DataRootsComboBox_SelectedIndexChanged;

            this.buttonPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 15
            };

            this.accessLevelLabel = new NLabel(SR.AccessLevelsView);
            this.accessLevelLabel.UserClass = "AccessLevelLeftButtonGroupFont";
            this.accessLevelLabel.TextWrapMode = ENTextWrapMode.Unrestricted;
            this.accessLevelLabel.TextAlignment = ENContentAlignment.MiddleCenter;

            this.doorViewLabel = new NLabel(SR.DoorsView);
            this.doorViewLabel.TextWrapMode = ENTextWrapMode.Unrestricted;
            this.doorViewLabel.TextAlignment = ENContentAlignment.MiddleCenter;

            this.accessLevelsViewButton = new CSectionButton(this.accessLevelLabel) { Visibility = ENVisibility.Collapsed };
            this.accessLevelsViewButton.AddUserClass("Active");
            this.doorsViewButton = new CSectionButton(this.doorViewLabel) { Visibility = ENVisibility.Collapsed };

            this.buttonPanel.Add(this.accessLevelsViewButton);
            this.buttonPanel.Add(this.doorsViewButton);

            this.searchBoxStackPanel = new NStackPanel() { Visibility = ENVisibility.Collapsed };
            this.searchBox = new AutoCompleteControl(null, null, SR.SearchHint);
            this.searchBox.AutoSearchType = AutoSearchOption.OnTyping;
            this.searchBox.FilterChanged += this.SearchBox_FilterChanged;
            this.searchBoxStackPanel.Add(this.searchBox);

            this.listBox = new CListBox
            {
                UserClass = "ListBoxSideBar",
                HScrollMode = ENScrollMode.Never
            };
            this.listBox.MouseDown += this.ListBox_MouseDown;
            // Attached to the current Selection object; Selection_SelectionChanged attaches it
            // again whenever it replaces that object.
            this.listBox.Selection.Selected += this.Selection_SelectionChanged;

            this.noResultsLabel = new CH3Label(SR.NoResultsFound);
            this.noResultsLabel.AddUserClass("Italic");
            this.noResultsLabel.Visibility = ENVisibility.Collapsed;
            this.noResultsLabel.HorizontalPlacement = ENHorizontalPlacement.Center;
            this.noResultsLabel.VerticalPlacement = ENVerticalPlacement.Top;

            this.listAndEmptyLabel = new NStackPanel()
            {
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last,
            };
            this.listAndEmptyLabel.Add(this.listBox);
            this.listAndEmptyLabel.Add(this.noResultsLabel);

            this.topPanel.Add(this.dataRootsComboBox);
            this.topPanel.Add(this.buttonPanel);
            this.topPanel.Add(this.searchBoxStackPanel);

            this.mainPanel.Add(this.topPanel);
            this.mainPanel.Add(this.listAndEmptyLabel);
        }
    }
}
