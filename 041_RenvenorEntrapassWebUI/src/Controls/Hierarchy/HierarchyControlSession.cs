/*
 * Shows one level of a device hierarchy. It loads items through an async service call taken from
 * the config, wraps each one in a HierarchyItem, filters them by search text and by type
 * checkboxes, sorts them, and lays out their widgets. Sessions link to each other through
 * ParentHierarchySession and ChildHierarchySession. The Refresh overload that takes a session
 * reloads from that session's ItemRef and writes the new item count into the matching item of its
 * parent. When an item is selected, its ItemSelected event fills SelectedItem and
 * LastHierarchyViewArgs, and the add, edit, clone, delete and double-click events pass those args
 * on to listeners. The reload paths finish in the private Refresh, which sets button and header
 * visibility, re-filters, re-sorts, repopulates itemsContainer and resizes the scroll content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    public partial class HierarchyControlSession : ControlBase
    {
        #region Fields

        /// <summary>
        /// Supplies the operator's per-device-type rights used to enable edit and delete, and the
        /// DisplayDevices flag set during refresh and filtering.
        /// </summary>
        private HierarchyControlSessionViewModel viewModel = new HierarchyControlSessionViewModel();
        private HierarchySessionConfig config;

        /// <summary>
        /// Items holds every built item, and filteredItems is what gets shown after search and
        /// sort. The Items setter points both at the same list, and FilterList with an empty search
        /// does the same, so clearing one can clear the other.
        /// </summary>
        private List<IHierarchyItem> filteredItems;
        private List<IHierarchyItem> items;
        /// <summary>
        /// The public constructor sets exactly one of these. serviceCallWithId is used when
        /// config.ServiceCallWithParam is given; otherwise serviceCall is used.
        /// </summary>
        private Func<Task<IEnumerable>> serviceCall;
        private Func<object, Task<IEnumerable>> serviceCallWithId;

        /// <summary>
        /// A snapshot of the source session's Items, taken before a reload. Any item missing from
        /// it counts as newly added and gets selected.
        /// </summary>
        private List<IHierarchyItem> previousItemList;

        private NUserPanel mainUserPanel;
        private NStackPanel mainPanel;
        private NStackPanel sessionHeader;
        private CSecondaryButton buttonAddItem;
        private CSecondaryButton buttonEditItem;
        private CSecondaryButton buttonCloneItem;
        private CSecondaryButton buttonDeleteItem;
        private CH2Label headerLabel;
        private AutoCompleteControl autoCompleteSearchBox;
        private NWrapFlowPanel itemsContainer;
        private NStackPanel buttonsContainer;
        private NStackPanel filterButtonsContainer;
        private NStackPanel actionButtonsContainer;
        private NStackPanel noSelectionWarning;
        private NScrollContent scrollContent;
        private NButton saltoButton;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the widget tree and hooks the search box's FilterChanged event. The public
        /// constructor chains to this one, so the hook exists before any load.
        /// </summary>
        private HierarchyControlSession()
        {
            this.InitializeComponents();
            this.autoCompleteSearchBox.FilterChanged += this.AutoCompleteSearchBox_SearchCompleted;
        }

        /// <summary>
        /// Stores config first, because the later steps read it. RefreshSession is async void, so
        /// the constructor does not wait for the first load. Code after its first await runs only
        /// once the service call completes.
        /// </summary>
        public HierarchyControlSession(HierarchySessionConfig config) : this()
        {
            this.config = config;

            HeaderText = config.Title;

            buttonAddItem.Visibility = config.HasAddButton ? ENVisibility.Visible : ENVisibility.Collapsed;

            buttonCloneItem.Visibility = config.HasCloneButton ? ENVisibility.Visible : ENVisibility.Collapsed;

            // The button shows only when the application context allows it and the config has
            // filters. Its Enabled state follows IsSaltoPPD, and SaltoPPD_PropertyChanged re-reads
            // that flag afterwards.
            saltoButton.Visibility = ApplicationContext.Current.IsSaltoPPDVisible && this.config.Filters != null
                ? ENVisibility.Visible
                : ENVisibility.Collapsed;

            saltoButton.Enabled = ApplicationContext.Current.IsSaltoPPD;
            
            // Subscribes to a shared application-context object, so the handler keeps this session
            // reachable from that object.
            ApplicationContext.Current.SaltoPPD.PropertyChanged += this.SaltoPPD_PropertyChanged;

            if (config.ServiceCallWithParam != null)
            {
                this.serviceCallWithId = config.ServiceCallWithParam;
            }
            else
            {
                this.serviceCall = config.ServiceCall;
                this.RefreshSession();
            }
            
            this.InitializeFilters();
            this.SetBindings();
        }

        #endregion

        #region Events

        /// <summary>
        /// SelectionChanged, AddClicked, EditClicked, CloneClicked, DeleteClicked and DoubleClicked
        /// are invoked without a null check. A handler therefore has to be attached before the
        /// matching action happens. FilterChanged uses ?. instead.
        /// </summary>
        public event EventHandler<HierarchyControlArgs> SelectionChanged;
        public event EventHandler<HierarchyControlArgs> AddClicked;
        public event EventHandler<HierarchyControlArgs> EditClicked;
        public event EventHandler<HierarchyControlArgs> CloneClicked;
        public event EventHandler<HierarchyControlArgs> DeleteClicked;
        public event EventHandler<HierarchyControlArgs> DoubleClicked;
        public event EventHandler<AutoCompleteEventArgs> FilterChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Set by the ItemSelected handler. It is cleared when search hides the selected item or
        /// when a Refresh with deletingItem runs.
        /// </summary>
        public IHierarchyItem SelectedItem { get; set; }

        public HierarchyControlArgs LastHierarchyViewArgs { get; set; }

        public HierarchyControlSession ParentHierarchySession { get; set; }

        public HierarchyControlSession ChildHierarchySession { get; set; }

        /// <summary>
        /// The raw result of the last service call. CreateHierarchyList and SortList test it, or
        /// cast it, as List&lt;SiteGatewayFieldModel&gt; for site and gateway lists.
        /// </summary>
        public IEnumerable ComponentItemList { get; set; }

        public string HeaderText
        {
            get => headerLabel.Text;
            set => headerLabel.Text = value;
        }

        /// <summary>
        /// Assigning Items also resets filteredItems to that same list, which discards any earlier
        /// search filtering or sort order.
        /// </summary>
        public List<IHierarchyItem> Items
        {
            get => items;
            set
            {
                items = value;
                filteredItems = value;
            }
        }

        public List<IHierarchyItem> FilteredItems => filteredItems;

        /// <summary>
        /// The id of the parent item this list was loaded for. When it is null, the top-level
        /// serviceCall is used. LoadSession stores a boxed int here.
        /// </summary>
        public object ItemRef { get; set; }

        #endregion

        public override NWidget GetWidget() => mainUserPanel;

        /// <summary>
        /// Binds the config's enabled flags one way onto the four action buttons. This runs from
        /// the constructor and again at the end of each private Refresh.
        /// </summary>
        private void SetBindings()
        {
            this.Binding<HierarchySessionConfig, bool>(this.config, s => s.AddEnabled)
                .On(this.buttonAddItem, t => t.Enabled).OneWay();
            this.Binding<HierarchySessionConfig, bool>(this.config, s => s.CloneEnabled)
                .On(this.buttonCloneItem, t => t.Enabled).OneWay();
            this.Binding<HierarchySessionConfig, bool>(config, s => s.DeleteEnabled).On(this.buttonDeleteItem, t => t.Enabled).OneWay();
            this.Binding<HierarchySessionConfig, bool>(config, s => s.EditEnabled).On(this.buttonEditItem, t => t.Enabled).OneWay();
        }

        /// <summary>
        /// Items and filteredItems may be the same list, so the second Clear may act on an already
        /// empty list. Refresh runs only when Items exists; with Items now empty and the search box
        /// empty, it shows config.NoItemText.
        /// </summary>
        public void ClearSessionItems()
        {
            this.Items?.Clear();
            this.filteredItems?.Clear();
            this.ItemRef = null;

            if (this.Items != null)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Reloads this session using the given session's ItemRef, chosen between the two service
        /// calls. It then selects the first newly added item, optionally clears the search, updates
        /// the item count shown in the parent list, and redraws.
        /// </summary>
        public async Task Refresh(HierarchyControlSession hierarchyControlSession, string controllerDescription = null, int siteGatewayId = 0, bool clearSearchBox = true, bool deletingItem = false)
        {
            this.previousItemList = hierarchyControlSession.Items;

                if (hierarchyControlSession.ItemRef != null)
                {
                    this.ComponentItemList = await this.serviceCallWithId(hierarchyControlSession.ItemRef);
                }
                else
                {
                    this.ComponentItemList = await this.serviceCall();
                }

                this.CreateHierarchyList(controllerDescription, siteGatewayId, this.ComponentItemList);

                //Highlight the new added item in list
                if (this.Items.Any() && this.previousItemList == null)
                {
                    this.Items[this.Items.IndexOf(this.Items[0])].ForceSelect();
                }
                else if (this.Items.Any() && this.Items.Count > this.previousItemList.Count)
                {
                    IHierarchyItem selectedItem;
                    // Site and gateway items are matched by their model's Id. All other items
                    // treat ItemRef as a boxed int, so the cast throws if an ItemRef is anything
                    // else.
                    if (this.Items.First().ItemRef is SiteGatewayFieldModel)
                    {
                        selectedItem = this.Items.Where(p => !this.previousItemList.Any(l =>
                            ((SiteGatewayFieldModel)p.ItemRef).Id == ((SiteGatewayFieldModel)l.ItemRef).Id)).FirstOrDefault();
                    }
                    else
                    {
                        selectedItem = this.Items.Where(p => !this.previousItemList.Any(l =>
                            Equals((int) p.ItemRef, (int) l.ItemRef))).FirstOrDefault();
                    }

                    if (selectedItem != null)
                    {
                        this.Items[this.Items.IndexOf(selectedItem)].ForceSelect();
                    }
                }

                if (clearSearchBox)
                {
                    this.autoCompleteSearchBox.SearchText = string.Empty;
                }
                
                // Finds the parent list's item whose id matches the source session's ItemRef and
                // writes that session's item count into its ControllerCount label. First throws if
                // no item matches.
                if (this.ParentHierarchySession != null)
                {
                    if (hierarchyControlSession.ItemRef is SiteGatewayFieldModel)
                    {
                        hierarchyControlSession.ParentHierarchySession.Items.First(q => ((SiteGatewayFieldModel)q.ItemRef).Id == ((SiteGatewayFieldModel)hierarchyControlSession.ItemRef).Id).ControllerCount.Text =
                            hierarchyControlSession.Items.Count.ToString();
                    }
                    else
                    {
                        hierarchyControlSession.ParentHierarchySession.Items.First(q => Equals((int) q.ItemRef, (int) hierarchyControlSession.ItemRef)).ControllerCount.Text =
                            hierarchyControlSession.Items.Count.ToString();
                    }
                }

                // Clearing the selection makes the final Refresh collapse edit, clone and delete.
                if (deletingItem)
                {
                    this.SelectedItem = null;
                }

                this.Refresh();
        }

        /// <summary>
        /// Remembers parentId as ItemRef so later reloads use the same call. A non-null parentId
        /// needs serviceCallWithId; a null one uses serviceCall.
        /// </summary>
        public async Task Refresh(object parentId = null, string controllerDescription = null, int siteGatewayId = 0)
        {
            this.ItemRef = parentId;

            if (parentId != null)
            {
                this.ComponentItemList = await this.serviceCallWithId(parentId);
            }
            else
            {
                this.ComponentItemList = await this.serviceCall();
            }

            this.CreateHierarchyList(controllerDescription, siteGatewayId, this.ComponentItemList);
            this.Refresh();
        }

        /// <summary>
        /// Shows a list that was built elsewhere, without any service call. ItemRef becomes the
        /// boxed itemId.
        /// </summary>
        public void LoadSession(List<IHierarchyItem> itemList, int itemId)
        {
            this.ItemRef = itemId;
            this.Items = itemList;
            this.Refresh();
        }

        /// <summary>
        /// Rebuilds the view from the current state. The order is: button visibility from the
        /// selection, header visibility from the item count, filter, sort, repopulate
        /// itemsContainer, empty-state labels, rebinding, the delete-button check, and finally the
        /// content height.
        /// </summary>
        private void Refresh()
        {
            if (this.SelectedItem != null)
            {
                this.buttonEditItem.Visibility = ENVisibility.Visible;
                IHierarchyItem hierarchyItem;
                // A site item is found by reference to its model. Any other item is found by int
                // id, and only those also show the delete button. The match found is marked with
                // the Active user class.
                switch (SelectedItem.ItemRef)
                {
                    case SiteGatewayFieldModel siteModel:
                        hierarchyItem = this.Items.Find(q => q.ItemRef == (object)siteModel); 
                        break;
                    default:
                        this.buttonDeleteItem.Visibility = ENVisibility.Visible;
                        hierarchyItem = this.Items.Find(q => Equals((int) q.ItemRef, (int) SelectedItem.ItemRef));
                        break;
                }

                if (hierarchyItem != null)
                {
                    hierarchyItem.GetWidget().AddUserClass("Active");
                }
            }
            else
            {
                this.buttonDeleteItem.Visibility = ENVisibility.Collapsed;
                this.buttonEditItem.Visibility = ENVisibility.Collapsed;
                this.buttonCloneItem.Visibility = ENVisibility.Collapsed;
            }

            // The header shows only when there are items. An empty or missing list hides it and
            // sets DisplayDevices back to true.
            if (this.Items != null && this.Items.Any())
            {
                this.sessionHeader.Visibility = ENVisibility.Visible;
            }
            else
            {
                this.sessionHeader.Visibility = ENVisibility.Collapsed;
                this.viewModel.DisplayDevices = true;
            }

            // With no items but an add allowed under a selected parent item, the header stays
            // visible so the add button can be reached. A null Items list also lands here and
            // keeps the header shown.
            if (this.Items == null || (!this.Items.Any() && this.config.HasAddButton && this.ParentHierarchySession?.SelectedItem != null))
            {
                this.buttonEditItem.Visibility = ENVisibility.Collapsed;
                this.buttonCloneItem.Visibility = ENVisibility.Collapsed;
                this.buttonDeleteItem.Visibility = ENVisibility.Collapsed;
                this.sessionHeader.Visibility = ENVisibility.Visible;
            }

            // The filter must run before the sort, because SortList reorders filteredItems. The
            // sort is skipped for empty lists because it reads Items[0].
            this.FilterList(this.autoCompleteSearchBox.SearchText);
            if (this.Items != null && this.Items.Any())
            {
                this.SortList();
            }

            // All children are removed and re-added on every refresh, so widgets of items hidden
            // by search leave the panel.
            this.itemsContainer.RemoveAllChildren();
            this.itemsContainer.Visibility = ENVisibility.Visible;

            var items = this.filteredItems;
            if (items != null && items.Any())
            {
                for (var i = 0; i < this.filteredItems.Count(); i++)
                {
                    this.itemsContainer.AddChild(this.filteredItems.ElementAt(i).GetWidget());
                }
            }
            else if (items != null && this.Items.Any())
            {
                CH1Label noItemFoundLabel = new CH1Label(SR.NoResultsFound);
                noItemFoundLabel.TextAlignment = ENContentAlignment.MiddleCenter;
                noItemFoundLabel.AddUserClass("NoResultLabel");
                noItemFoundLabel.AddUserClass("Italic");
                noItemFoundLabel.TextWrapMode = ENTextWrapMode.NoWrap;
                this.itemsContainer.AddChild(noItemFoundLabel);
                noItemFoundLabel.SetFx(NLabel.PreferredWidthProperty, "$Parent.Width");
            }
            
            // This branch means the whole list is empty or missing while the search box is empty,
            // so it shows the config's NoItemText. It cannot coincide with the no-results label,
            // which needs a non-empty list.
            if (this.items == null || (!this.items.Any() && !this.autoCompleteSearchBox.SearchText.Any()))
            {
                CH1Label noItemFoundLabel = new CH1Label(this.config.NoItemText);
                noItemFoundLabel.TextAlignment = ENContentAlignment.MiddleCenter;
                noItemFoundLabel.AddUserClass("NoResultLabel");
                noItemFoundLabel.AddUserClass("Italic");
                noItemFoundLabel.TextWrapMode = ENTextWrapMode.NoWrap;
                this.itemsContainer.AddChild(noItemFoundLabel);
                noItemFoundLabel.SetFx(NLabel.PreferredWidthProperty, "$Parent.Width");
            }
            
            this.SetBindings();
            this.CheckDeviceDeleteButtonState();

            // The width argument 0 keeps horizontal size tied to the parent. The height comes from
            // the number of visible items.
            this.ForceContentSize(0, this.DesiredHeightInTabViewBase(this.mainPanel.Width));
        }
        /// <summary>
        /// A cancelled service call is swallowed, leaving ComponentItemList unchanged. On a first
        /// load that is null, which CreateHierarchyList turns into an empty list. Other exceptions
        /// escape this async void method.
        /// </summary>
        private async void RefreshSession(string controllerDescription = null, int siteGatewayId = 0)
        {
            try
            {
                this.ComponentItemList = await this.serviceCall();
            }
            catch (OperationCanceledException)
            {
            }

            this.CreateHierarchyList(controllerDescription, siteGatewayId, this.ComponentItemList);
            this.Refresh();
        }

        /// <summary>
        /// Wraps each raw item in a HierarchyItem through the config's accessor delegates. For each
        /// one it wires selection, applies the defined or undefined state, adjusts the filter
        /// checkboxes, hooks double-click, and collapses items whose type filter is unchecked.
        /// Hidden items stay in the list. The result replaces Items and filteredItems.
        /// </summary>
        public List<IHierarchyItem> CreateHierarchyList(string controllerDescription, int siteGatewayId, IEnumerable itemList)
        {
            var items = new List<IHierarchyItem>();

            if (itemList != null)
            {
                foreach (var item in itemList)
                {
                    var hierarchyItem = new HierarchyItem(this.config.ItemRef(item), this.config.ItemImage(item),
                        this.config.ItemDescription(item), this, this.config.ItemType(item), controllerDescription, siteGatewayId)
                    {
                        Item = item
                    };

                    // Button visibility follows the config flags. Edit and delete are then enabled
                    // from the operator's rights for door, input and relay items; other types keep
                    // their previous Enabled value.
                    hierarchyItem.ItemSelected += (sender, args) =>
                    {
                        SelectedItem = args.SelectedItem;

                        this.buttonDeleteItem.Visibility = config.HasDeleteButton ? ENVisibility.Visible : ENVisibility.Collapsed;
                        this.buttonEditItem.Visibility   = config.HasEditButton   ? ENVisibility.Visible : ENVisibility.Collapsed;
                        this.buttonCloneItem.Visibility  = config.HasCloneButton  ? ENVisibility.Visible : ENVisibility.Collapsed;

                        this.LastHierarchyViewArgs       = args;

                        switch (SelectedItem.ItemType)
                        {
                            case var model when model == typeof(DoorFieldModel): 
                                buttonEditItem.Enabled   = this.viewModel.Operator.DeviceDoorRight.HasFlag(AccessExtendedRights.Edit);
                                buttonDeleteItem.Enabled = this.viewModel.Operator.DeviceDoorRight.HasFlag(AccessExtendedRights.Delete);
                                break;
                            case var model when model == typeof(InputFieldModel): 
                                buttonEditItem.Enabled   = this.viewModel.Operator.DeviceInputRight.HasFlag(AccessExtendedRights.Edit);
                                buttonDeleteItem.Enabled = this.viewModel.Operator.DeviceInputRight.HasFlag(AccessExtendedRights.Delete);
                                break;
                            case var model when model == typeof(RelayFieldModel): 
                                buttonEditItem.Enabled   = this.viewModel.Operator.DeviceRelayRight.HasFlag(AccessExtendedRights.Edit);
                                buttonDeleteItem.Enabled = this.viewModel.Operator.DeviceRelayRight.HasFlag(AccessExtendedRights.Delete);
                                break;
                        }

                        // Raised last, so listeners already see the updated SelectedItem and
                        // LastHierarchyViewArgs.
                        this.SelectionChanged(this, args);
                    };

                    hierarchyItem = this.CheckState(hierarchyItem, item);

                    this.DisableFilters(item);

                    // Every mouse-down reaches the handler, which acts only on double clicks.
                    hierarchyItem.GetWidget().MouseDown += this.ButtonDoubleItem_Click;

                    // The first filter whose Type equals the raw item's runtime type decides its
                    // visibility. When that filter is unchecked, the widget is collapsed but the
                    // item still goes into Items.
                    if (this.config.Filters != null && this.config.Filters.Where(q => q.Type == item.GetType()).Any())
                    {
                        var isChecked = this.config.Filters.Where(q => q.Type == item.GetType()).Select(q => q.Checked)
                            .FirstOrDefault();
                        if (!isChecked)
                        {
                            hierarchyItem.GetWidget().Visibility = ENVisibility.Collapsed;
                        }
                    }

                    // Evaluated once per item. When every filter is unchecked, DisplayDevices
                    // becomes false; this loop never sets it back to true.
                    if (this.config.Filters != null)
                    {
                        if (this.config.Filters.All(q => !q.Checked))
                        {
                            this.viewModel.DisplayDevices = false;
                        }
                    }

                    items.Add(hierarchyItem);
                }
            }

            // Reads ComponentItemList rather than the itemList argument. A site and gateway list
            // with no Site entry disables add and clone.
            if (this.ComponentItemList is List<SiteGatewayFieldModel> gatewayModelList &&
                !gatewayModelList.Exists(q => q.Type == SiteOrGateway.Site))
            {
                buttonAddItem.Enabled = false;
                buttonCloneItem.Enabled = false;
            }

            this.Items = items;

            return this.Items;
        }

        /// <summary>
        /// Returns the same instance it was given, with its state set. A connection that is not
        /// Network and has EnableMac unset or false gets NotDefined without an ItemState change.
        /// Input, door and relay items become Undefined when NOT_PROGRAMMED and Defined otherwise.
        /// Other types are left as they are. SortList groups items by this ItemState.
        /// </summary>
        public HierarchyItem CheckState(HierarchyItem hierarchyItem, object item)
        {
            switch (item)
            {
                case ConnectionFieldModel connectionModel:
                    if (connectionModel.ConnectionType.GetValueOrDefault() != ConnectionType.Network)
                    {
                        if (!connectionModel.EnableMac.GetValueOrDefault())
                        {
                            hierarchyItem.NotDefined();
                        }
                    }

                    break;
                case InputFieldModel inputModel:
                    if (inputModel.State == StateType.NOT_PROGRAMMED)
                    {
                        hierarchyItem.NotDefined();
                        hierarchyItem.ItemState = Hierarchy.State.Undefined;
                    }
                    else
                    {
                        hierarchyItem.ItemState = Hierarchy.State.Defined;
                    }

                    break;
                case DoorFieldModel doorModel:
                    if (doorModel.State == StateType.NOT_PROGRAMMED)
                    {
                        hierarchyItem.NotDefined();
                        hierarchyItem.ItemState = Hierarchy.State.Undefined;
                    }
                    else
                    {
                        hierarchyItem.ItemState = Hierarchy.State.Defined;
                    }

                    break;
                case RelayFieldModel relayModel:
                    if (relayModel.State == StateType.NOT_PROGRAMMED)
                    {
                        hierarchyItem.NotDefined();
                        hierarchyItem.ItemState = Hierarchy.State.Undefined;
                    }
                    else
                    {
                        hierarchyItem.ItemState = Hierarchy.State.Defined;
                    }

                    break;
                default:
                    break;
            }

            return hierarchyItem;
        }

        /// <summary>
        /// If the new search hides the selected item, its Active class is removed and the selection
        /// cleared. When the whole list is a single item and it matches, it is selected
        /// automatically. Refresh then filters again with the box's current text before listeners
        /// are told.
        /// </summary>
        private void AutoCompleteSearchBox_SearchCompleted(object sender, AutoCompleteEventArgs e)
        {
            this.FilterList(e.AutoSearchBoxText);

            if (this.filteredItems.Find(q => q == this.SelectedItem) == null && this.SelectedItem != null)
            {
                ((HierarchyItem) this.items.Find(q => q == this.SelectedItem)).GetWidget()
                    .RemoveUserClass("Active");
                this.SelectedItem = null;
            }

            if (this.items.Any() && this.filteredItems.Any() && this.items.Count == 1 && this.filteredItems.Count == 1)
            {
                ((HierarchyItem) this.filteredItems[0]).ForceSelect();
            }

            this.Refresh();

            this.FilterChanged?.Invoke(this, e);

            this.ForceContentSize(0, this.DesiredHeightInTabViewBase(this.mainPanel.Width));
        }


        /// <summary>
        /// A null or empty search makes filteredItems the very same list as items. Any other text
        /// builds a new list of the items whose Name passes ContainsIgnore.
        /// </summary>
        private void FilterList(string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                this.filteredItems = this.items;
                return;
            }

            this.filteredItems = this.items.FindAll(x => x.Name.ContainsIgnore(searchText));
        }

        /// <summary>
        /// Each button forwards LastHierarchyViewArgs, which only the ItemSelected handler sets.
        /// Before any selection, listeners receive null.
        /// </summary>
        private void ButtonEditItem_Click(NEventArgs arg) =>
            EditClicked(this, this.LastHierarchyViewArgs);
        private void ButtonDeleteItem_Click(NEventArgs arg) =>
            DeleteClicked(this, this.LastHierarchyViewArgs);
        private void ButtonCloneItem_Click(NEventArgs arg) =>
            CloneClicked(this, this.LastHierarchyViewArgs);
        private void ButtonAddItem_Click(NEventArgs arg) =>
            AddClicked(this, this.LastHierarchyViewArgs);
        /// <summary>
        /// A double click raises DoubleClicked only while the edit button is enabled, so it follows
        /// the same rights as editing.
        /// </summary>
        private void ButtonDoubleItem_Click(NMouseButtonEventArgs arg)
        {
            if (arg.ButtonEvent == ENMouseButtonEvent.DoubleClick && this.buttonEditItem.Enabled)
            {
                DoubleClicked(this, this.LastHierarchyViewArgs);
            }
        }

        /// <summary>
        /// Toggles the HierarchyFilter stored in the checkbox's Tag. selectedFilters is a lazy
        /// query, so each later use sees the toggled value. With nothing checked, the warning
        /// replaces the items panel.
        /// </summary>
        private void FilterButton_Click(NEventArgs arg)
        {
            var button = (HierarchyFilter)arg.TargetNode.Tag;
            
            button.Checked = !button.Checked;

            var selectedFilters = config.Filters.Where((q) => q.Checked);
            if (!selectedFilters.Any())
            {
                this.itemsContainer.Visibility = ENVisibility.Collapsed;
                this.noSelectionWarning.Visibility = ENVisibility.Visible;
            }
            else
            {
                this.itemsContainer.Visibility = ENVisibility.Visible;
                this.noSelectionWarning.Visibility = ENVisibility.Collapsed;
            }

            foreach (var item in this.items)
            {
                // An item shows when any checked filter matches the runtime type of its raw Item.
                // Door items are re-shown only if their widget is Enabled. Unmatched items are
                // collapsed.
                if (selectedFilters.Any(q => q.Type == item.Item.GetType()))
                {
                    if (selectedFilters.FirstOrDefault(q => q.Type == typeof(DoorFieldModel)) != null &&
                        item.ItemType == typeof(DoorFieldModel))
                    {
                        if (item.GetWidget().Enabled)
                        {
                            item.GetWidget().Visibility = ENVisibility.Visible;
                        }
                    }
                    else
                    {
                        item.GetWidget().Visibility = ENVisibility.Visible;
                    }
                }
                else
                {
                    item.GetWidget().Visibility = ENVisibility.Collapsed;
                }
            }
            
            // The action buttons stay available only while the selected item's type is still among
            // the checked filters.
            if (this.SelectedItem != null && selectedFilters.Any(q => q.Type == this.SelectedItem.ItemType))
            {
                this.buttonDeleteItem.Visibility = config.HasDeleteButton ? ENVisibility.Visible : ENVisibility.Collapsed;
                this.buttonEditItem.Visibility   = config.HasEditButton   ? ENVisibility.Visible : ENVisibility.Collapsed;
                this.buttonCloneItem.Visibility  = config.HasCloneButton  ? ENVisibility.Visible : ENVisibility.Collapsed;
            }
            else
            {
                this.buttonEditItem.Visibility = ENVisibility.Collapsed;
                this.buttonDeleteItem.Visibility = ENVisibility.Collapsed;
                this.buttonCloneItem.Visibility = ENVisibility.Collapsed;
            }

            // DisplayDevices ends up true exactly when at least one filter is checked.
            if (this.config.Filters.All(q => !q.Checked))
            {
                this.viewModel.DisplayDevices = false;
            }
            else
            {
                this.viewModel.DisplayDevices = true;
            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed for both parts.
        /// </summary>
        public void DisplayBody(bool show)
        {
            this.sessionHeader.Visibility = show ? ENVisibility.Visible : ENVisibility.Hidden;
            this.itemsContainer.Visibility = show ? ENVisibility.Visible : ENVisibility.Hidden;
        }

        /// <summary>
        /// The type of Items[0] picks the strategy for the whole filtered list. Device lists put
        /// defined items before undefined ones. Within each group, doors come first, then relays,
        /// then everything else, each sorted by name. For example, defined door B, undefined relay
        /// A, defined input C and defined door A end up as door A, door B, input C, relay A.
        /// </summary>
        private void SortList()
        {
            var type = this.Items[0].ItemType;
            switch (type)
            {
                case var model when model == typeof(DoorFieldModel) || model == typeof(InputFieldModel) || model == typeof(RelayFieldModel):
                    var defined = new List<IHierarchyItem>();
                    var notDefined = new List<IHierarchyItem>();
                    var notDefinedDoors = new List<IHierarchyItem>();
                    var notDefinedRelays = new List<IHierarchyItem>();
                    var notDefinedInputs = new List<IHierarchyItem>();

                    // Both lists start as full copies. The two RemoveAll calls then leave defined
                    // with only non-Undefined items and notDefined with only non-Defined items.
                    foreach (var item in this.filteredItems)
                    {
                        defined.Add(item);
                    }

                    foreach (var item in this.filteredItems)
                    {
                        notDefined.Add(item);
                    }

                    notDefined.RemoveAll(q => q.ItemState == Hierarchy.State.Defined);
                    defined.RemoveAll(q => q.ItemState == Hierarchy.State.Undefined);

                    foreach (var item in notDefined)
                    {
                        if (item.ItemType == typeof(DoorFieldModel))
                        {
                            notDefinedDoors.Add(item);
                        }
                        else if (item.ItemType == typeof(RelayFieldModel))
                        {
                            notDefinedRelays.Add(item);
                        }
                        else
                        {
                            notDefinedInputs.Add(item);
                        }
                    }

                    notDefinedDoors.Sort(SortByName);
                    notDefinedRelays.Sort(SortByName);
                    notDefinedInputs.Sort(SortByName);

                    notDefined = notDefinedDoors.Concat(notDefinedRelays).Concat(notDefinedInputs).ToList();

                    // The three bucket lists are cleared so the same lists can sort the defined
                    // group next.
                    notDefinedDoors.Clear();
                    notDefinedRelays.Clear();
                    notDefinedInputs.Clear();

                    foreach (var item in defined)
                    {
                        if (item.ItemType == typeof(DoorFieldModel))
                        {
                            notDefinedDoors.Add(item);
                        }
                        else if (item.ItemType == typeof(RelayFieldModel))
                        {
                            notDefinedRelays.Add(item);
                        }
                        else
                        {
                            notDefinedInputs.Add(item);
                        }
                    }

                    notDefinedDoors.Sort(SortByName);
                    notDefinedRelays.Sort(SortByName);
                    notDefinedInputs.Sort(SortByName);

                    defined = notDefinedDoors.Concat(notDefinedRelays).Concat(notDefinedInputs).ToList();

                    notDefinedDoors.Clear();
                    notDefinedRelays.Clear();
                    notDefinedInputs.Clear();

                    this.filteredItems = defined.Concat(notDefined).ToList();
                    break;
                // Pairs each entry of ComponentItemList with the filtered item at the same index
                // and puts Site entries first. Indexes past the end of filteredItems are skipped.
                // Each group is then ordered by Name.
                case var model when model == typeof(SiteGatewayFieldModel):
                    var notDefaultResult = new List<IHierarchyItem>();
                    var defaultResult = new List<IHierarchyItem>();
                    var gatewayModelList = (List<SiteGatewayFieldModel>)this.ComponentItemList;
                    for (var i = 0; i < gatewayModelList.Count(); i++)
                    {
                        if (gatewayModelList[i].Type == SiteOrGateway.Site)
                        {
                            if (i < this.filteredItems.Count)
                                defaultResult.Add(this.filteredItems[i]);
                        }
                        else if (i < this.filteredItems.Count)
                            notDefaultResult.Add(this.filteredItems[i]);
                    }

                    // order the default result by its Name
                    defaultResult = defaultResult.OrderBy(item => item.Name).ToList();
                    // order the not default result by its Name
                    notDefaultResult = notDefaultResult.OrderBy(item => item.Name).ToList();

                    // concat both lists to finally have the default site on top
                    this.filteredItems = defaultResult.Concat(notDefaultResult).ToList();
                    break;
                default:
                    // Any other item type is simply ordered by Name.
                    this.filteredItems = this.filteredItems.OrderBy(item => item.Name).ToList();
                    break;
            }
        }

        /// <summary>
        /// string.CompareTo compares using the current culture, and it throws if the first item's
        /// Name is null.
        /// </summary>
        private static int SortByName(IHierarchyItem primaryItem, IHierarchyItem secondaryItem) =>
            primaryItem.Name.CompareTo(secondaryItem.Name);

        /// <summary>
        /// Applies only when the selected item's ItemRef is an int, so site and gateway selections
        /// are skipped. Delete is enabled only for a defined device whose type the operator may
        /// delete, excluding doors that pass CheckIsSaltoDoor. Any external door or input then
        /// forces delete off.
        /// </summary>
        public void CheckDeviceDeleteButtonState()
        {
            if (SelectedItem != null)
            {
                object id = this.SelectedItem.ItemRef;

                if (id is int itemId)
                {
                    var item = items.Find(q => Equals((int) q.ItemRef, itemId));

                    if (item != null)
                    {
                        switch (item.ItemType)
                        {
                            case var deviceType when deviceType == typeof(DoorFieldModel):
                                this.buttonDeleteItem.Enabled = item.ItemState != Hierarchy.State.Undefined && viewModel.Operator.DeviceDoorRight.HasFlag(AccessExtendedRights.Delete) && !this.CheckIsSaltoDoor((DoorFieldModel)item.Item);
                                break;
                            case var deviceType when deviceType == typeof(InputFieldModel):
                                this.buttonDeleteItem.Enabled = item.ItemState != Hierarchy.State.Undefined && viewModel.Operator.DeviceInputRight.HasFlag(AccessExtendedRights.Delete);
                                break;
                            case var deviceType when deviceType == typeof(RelayFieldModel):
                                this.buttonDeleteItem.Enabled = item.ItemState != Hierarchy.State.Undefined && viewModel.Operator.DeviceRelayRight.HasFlag(AccessExtendedRights.Delete);
                                break;
                        }

                        if (SelectedItem.Item is DoorFieldModel doorFieldModel && doorFieldModel.ExternalDoor.GetValueOrDefault(false) || SelectedItem.Item is InputFieldModel inputFieldModel && inputFieldModel.ExternalDoor.GetValueOrDefault(false))
                        {
                            this.buttonDeleteItem.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts visible filtered items in columns 280 wide. For example, width 900 gives 3.21,
        /// floored to 3 columns; 7 visible items give 2.33 rows, rounded up to 3. The result is 3
        /// times the item height plus 6. It returns 0 when nothing is visible.
        /// </summary>
        private double DesiredHeightInTabViewBase(double maxWidth)
        {
            if (this.filteredItems != null)
            {
                if (this.filteredItems.Any(i => i.GetWidget().Visibility == ENVisibility.Visible))
                {
                    var visibleItems = this.filteredItems.Where(i => i.GetWidget().Visibility == ENVisibility.Visible);
                    double maxColumns = maxWidth / 280;
                    var wideRows = (double)visibleItems.Count() / Math.Floor(maxColumns);
                    var hasRest = wideRows - Math.Truncate(wideRows) > 0 ? 1 : 0;

                    return ((Math.Floor(wideRows) + hasRest) * ThemeConstants.Hierarchy.HierarchyItemHeight) + 6;
                }
            }
            return 0;
        }

        /// <summary>
        /// A value of 0 makes the content follow the parent on that axis and turns that scrollbar
        /// off. Any other value fixes the size in the formula text (written with ToStringInvariant)
        /// and scrolls when needed.
        /// </summary>
        private void ForceContentSize(double width = 0, double height = 0)
        {
            if (this.scrollContent != null)
            {
                if (width == 0)
                {
                    this.scrollContent.Content.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");
                    this.scrollContent.HScrollMode = ENScrollMode.Never;
                }
                else
                {
                    this.scrollContent.Content.SetFx(NBoxElement.PreferredWidthProperty, $"{width.ToStringInvariant()}");
                    this.scrollContent.HScrollMode = ENScrollMode.WhenNeeded;
                }

                if (height == 0)
                {
                    this.scrollContent.Content.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height");
                    this.scrollContent.VScrollMode = ENScrollMode.Never;
                }
                else
                {
                    this.scrollContent.Content.SetFx(NBoxElement.PreferredHeightProperty, $"{height.ToStringInvariant()}");
                    this.scrollContent.VScrollMode = ENScrollMode.WhenNeeded;
                }
            }
        }

        /// <summary>
        /// True only for the one ExternalType and KtType combination tested here.
        /// </summary>
        private bool CheckIsSaltoDoor(DoorFieldModel model)
        {
            if (model.ExternalType == 39 && model.KtType == KTTypes.KT_395_12V)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each door item overwrites the Enabled state of filter checkboxes 1 and 2, so the last
        /// door processed decides. At least three checkboxes must exist when door items are built.
        /// </summary>
        private void DisableFilters(object item)
        {
            if (item is DoorFieldModel doorFieldModel)
            {
                var isSaltoDoor = this.CheckIsSaltoDoor(doorFieldModel);

                this.filterButtonsContainer[1].Enabled = !isSaltoDoor;
                this.filterButtonsContainer[2].Enabled = !isSaltoDoor;
            }
        }

        private void SaltoButton_Click(NEventArgs arg)
        {
            PPDEncoderWindowView.OpenPPDEncoderWindow();
        }

        /// <summary>
        /// Ignores which property changed and re-reads the flag every time.
        /// </summary>
        private void SaltoPPD_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.saltoButton.Enabled = ApplicationContext.Current.IsSaltoPPD;
        }

        /// <summary>
        /// Sets the enclosing splitter pane's minimum width to the larger of 280 plus the vertical
        /// scrollbar width and the session header width. For example, a 17 scrollbar and a 250
        /// header give 297. The parent splitter is re-arranged only when that value actually
        /// changes. The content height is then recomputed.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();

            // Hierarchy panel width is calculated to fit 1 column of hierarchy items
            var splitterPane = this.mainUserPanel.GetFirstAncestorOfType<NSplitterPane>();
            if (splitterPane != null)
            {
                var splitterPaneMinWidth = splitterPane.MinWidth;
                var hierarchyWidthInList = 280 + this.scrollContent.VScrollBar.Width;
                var descriptionWidth = this.sessionHeader.GetNodeWidth(false);
                var newMinWidth = hierarchyWidthInList < descriptionWidth ? descriptionWidth : hierarchyWidthInList;
                if (splitterPaneMinWidth != newMinWidth)
                {
                    splitterPane.MinWidth = newMinWidth;
                    if (splitterPane.ParentNode is NSplitter parentSplitter)
                        parentSplitter.InvalidateArrange(false);
                }
            }

            this.ForceContentSize(0, this.DesiredHeightInTabViewBase(this.mainPanel.Width));
        }
    }
}
