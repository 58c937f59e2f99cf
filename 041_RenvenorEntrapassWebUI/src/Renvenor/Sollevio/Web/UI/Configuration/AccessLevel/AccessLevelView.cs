/*
 * Shows the access-level configuration tab, which works in one of two modes: editing doors with
 * Save/Cancel, or showing an access level's door and door-group tables. The constructor builds the
 * whole widget tree, and Created then attaches the left list control, the bindings and the
 * commands. When the view model raises ListBoxSelectionChanged, the handler loads doors for the
 * selected site and decides whether the door-group section is offered. It then fills whichever
 * tables the current mode uses. The resetTable, selectedDoorOrAccesLevel, currentSelectedButton
 * and currentSelectedContent fields carry state between the selection handler, the commands and
 * the section-switch handlers.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.Edit;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl;
using Renvenor.Entrapass.Web.UI.Configuration.DoorGroup;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using static Renvenor.Entrapass.Web.UI.Controls.CImageButton;
using static Renvenor.Entrapass.Web.UI.Controls.CImageSecondaryButton;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel
{
    /// <summary>
    /// Which centre panel is visible comes from view-model properties bound in InitializeBindings.
    /// The door and door-group sections are switched by swapping a child of contentInnerRightPanel.
    /// </summary>
    public class AccessLevelView : TabViewBase
    {
        // ViewModel
        private AccessLevelViewModel viewModel;

        // Control (leftSidebar)
        private AccessLevelLeftControl leftControl;

        // ListBox
        private NListBoxItem selectedDoorOrAccesLevel;

        /// <summary>
        /// Holds the result of the last delete, which is passed to the left list reload to say
        /// whether the previous selection should be cleared.
        /// </summary>
        private bool clearPreviousSelection = false;
        /// <summary>
        /// Set by Save and Cancel so the next selection pass reloads the door table even when the
        /// selected item's Tag has not changed; the selection handler clears it again.
        /// </summary>
        private bool resetTable = false;

        // View
        #region View Elements
        // Main content
        private NDockPanel mainPanel;

        // Left 
        private NStackPanel leftPanel;

        // Right content
        private NStackPanel accessLevelContentPanel;

        // Button bar
        private NStackPanel buttonPanel;
        /// <summary>
        /// Add, edit, duplicate and delete buttons. Their Enabled state is bound to the view model,
        /// and addButton is also set directly from the operator's rights.
        /// </summary>
        private CImageSecondaryButton addButton;
        private CImageSecondaryButton editButton;
        private CImageSecondaryButton duplicateButton;
        private CImageSecondaryButton deleteButton;

        // Header Door View
        private CH1Label headerAccessLevelLabel;
        /// <summary>
        /// Shows the view model's DoorViewHeaderText above the door table.
        /// </summary>
        private CH1Label headerDoorViewLabel;
        /// <summary>
        /// Starts disabled and collapsed; CheckSaltoConfiguration shows and enables it only when
        /// the door-group section is available.
        /// </summary>
        private CImageSecondaryButton addDoorGroupButton;

        private NStackPanel headerDoorViewPanel;
        private NStackPanel headerAccessLevelPanel;

        // Access Level Table Content
        private NStackPanel doorContentPanel;

        // Ok/Cancel buttons Panel
        private NStackPanel saveCancelButtonsPanel;

        // Main tables panel
        private NStackPanel doorViewTableSection;
        private NStackPanel accessLevelTableSection;

        // Access Level Save/Cancel buttons
        private COkCancel okCancel;

        // Access Level Table
        private AccessLevelTableControl accessLevelViewTable;
        /// <summary>
        /// Door-mode table; it is handed to the view model in Created and read back through
        /// GetDoorAccessLevelModel when saving.
        /// </summary>
        private AccessLevelTableControl doorViewTable;

        // Access Level DoorGroup Table
        private AccessLevelTableControl accessLevelDoorGroupViewTable;
        /// <summary>
        /// Placeholder shown through the PlaceHolderVisibility binding, asking the user to pick a
        /// component.
        /// </summary>
        private NStackPanel accessLevelContentPlaceholderPanel;

        // Access Level Placeholder
        private NStackPanel noAccessLevelPanel;
        private NLabel noAccessLevelLabel;

        /// <summary>
        /// Second line of the "no access levels" placeholder; it has its own visibility binding so
        /// it can be hidden while the first line stays.
        /// </summary>
        private NLabel selectAddContinue;
        private NStackPanel topTextPanel;

        // Access Level Content Placeholder
        private CH1Label placeHolderTextLabel;

        /// <summary>
        /// Header switch shown while the door section is active: Door uses the primary button style
        /// and the door-group button the secondary one.
        /// </summary>
        private NStackPanel doorHeaderButtonsPanel;
        /// <summary>
        /// Dock panel that holds both header switch panels; its visibility follows
        /// IsSaltoTabVisible.
        /// </summary>
        private NDockPanel headerButtonsPanel;
        public CImageButton DoorHeaderSectionButton;
        public CImageSecondaryButton DoorGroupHeaderSectionButton;

        /// <summary>
        /// Header switch shown while the door-group section is active, with the button styles
        /// reversed so the active section always looks highlighted.
        /// </summary>
        private NStackPanel doorsGroupHeaderButtonsPanel;
        private NDockPanel headerdoorsGroupButtonsPanel;
        public CImageSecondaryButton DoorsGroupHeaderSectionButton;
        public CImageButton DoorsGroupGroupHeaderSectionButton;

        /// <summary>
        /// Holds doorViewTable; its visibility is bound separately from the "no doors" label.
        /// </summary>
        private NStackPanel doorViewTablePanel;
        private CH1Label noDoorsLabel;
        private NStackPanel contentInnerPanel;
        private NStackPanel contentInnerLeftPanel;
        /// <summary>
        /// Sidebar holding the two CSectionButtons. Its parent contentInnerLeftPanel starts
        /// collapsed, so switching sections in practice goes through the header buttons.
        /// </summary>
        private NStackPanel contentInner2LeftPanel;
        private NStackPanel contentInnerRightPanel;
        private NStackPanel accessLevelDoorGroupContentPanel;
        /// <summary>
        /// The section button whose content is currently shown. It is compared against the sidebar
        /// buttons even when a header button was clicked, because all of them share the same two
        /// handlers.
        /// </summary>
        public NButton currentSelectedButton;
        /// <summary>
        /// Content widget currently attached to contentInnerRightPanel below the header buttons:
        /// either accessLevelTableSection or accessLevelDoorGroupContentPanel.
        /// </summary>
        private NWidget currentSelectedContent;
        #endregion
        /// <summary>
        /// The base receives a view name built from the Configuration section and the AccessLevel
        /// subsection.
        /// </summary>
        public AccessLevelView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.AccessLevel))
        {
            viewModel = new AccessLevelViewModel();
            // Must run before SetActionButtons, because okCancel only exists once
            // InitializeComponents has built it.
            InitializeComponents();

            Help = GetHelpFilePath.AccessLevelView;
            SetActionButtons(okCancel);
        }

        /// <summary>
        /// Finishes setup once the view exists, with IsBusy shown while the left control, bindings
        /// and commands are wired.
        /// </summary>
        public override void Created()
        {
            base.Created();

            IsBusy = true;

            // The door table is given to the view model before the left control is created around
            // that same view model.
            viewModel.DoorViewTableControl = doorViewTable;

            // The left sidebar list lives in leftPanel. Double clicking it opens the edit view,
            // and its selection reaches this view through the view model's ListBoxSelectionChanged
            // event.
            leftControl = CreateControl<AccessLevelLeftControl>(() => new AccessLevelLeftControl(viewModel));
            leftControl.ListBoxDoubleClick += LeftControl_ListBoxDoubleClick;
            leftPanel.Add(leftControl);

            viewModel.ListBoxSelectionChanged += AccessLevelViewModel_ListBoxSelectionChanged;

            // Bindings and commands refer to widgets built in the constructor, so they are
            // attached only at this point.
            InitializeBindings();
            InitializeCommands();

            IsBusy = false;
        }

        /// <summary>
        /// Reloads the centre tables for the newly selected list item. It awaits the door lists
        /// first because CheckSaltoConfiguration needs them to decide whether door-group data is
        /// fetched at all. Cancelling CancellationToken ends the work through
        /// OperationCanceledException, which is caught and ignored below.
        /// </summary>
        private async void AccessLevelViewModel_ListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                IsCenterBusy = true;

                if (viewModel.SelectedDataRoot != null)
                {
                    // SetIsSite receives the view's token and its result is not awaited here.
                    viewModel.SetIsSite(CancellationToken);
                }

                if (viewModel.SelectedDataRoot != null)
                {
                    IEnumerable<DoorFieldModel> doorList =
                        await viewModel.GetDoorListAsync(viewModel.SelectedDataRoot.Id, false, DoorExtraFieldType.All,
                            CancellationToken);
                    // Sets IsSaltoTabVisible, which the next step reads to decide whether
                    // door-group data is fetched.
                    CheckSaltoConfiguration(doorList.ToList());

                    // Starts as an empty list so the door-group table loads below always receive a
                    // non-null sequence, even when the door-group section is hidden.
                    IEnumerable<DoorFieldModel> doorGroupList = new List<DoorFieldModel>();
                    if (viewModel.IsSaltoTabVisible)
                    {
                        doorGroupList = await ApplicationContext.Current.DoorService.GetDoorGroupListOwnerAsync(
                            viewModel.SelectedDataRoot.Id,
                            false, DoorExtraFieldType.All, CancellationToken);
                    }

                    // The add button follows the operator's AccessLevelRight: it is enabled only
                    // when that value has the ExtendedRights2 flag.
                    addButton.Enabled =
                        viewModel.Operator.AccessLevelRight.HasFlag(AccessExtendedRights.ExtendedRights2);
                    // Collapsed access-level content means the view is in door mode, so only the
                    // door table is refreshed.
                    if (viewModel.AccessLevelVisibility == ENVisibility.Collapsed)
                    {
                        // This block runs only when SelectedDataRoot is not null, so the fallback
                        // of 0 is not reached here.
                        doorViewTable.OwnerId = viewModel.SelectedDataRoot?.Id ?? 0;
                        doorViewTable.FloorGroupList = viewModel.FloorGroupList;
                        // Reloads only when the selected item's Tag changed or resetTable was set
                        // by Save or Cancel. Repeated selection events for the same item leave the
                        // door table as it is.
                        if (e.SelectedItem?.Tag != selectedDoorOrAccesLevel?.Tag || resetTable)
                        {
                            selectedDoorOrAccesLevel = e.SelectedItem;
                            await doorViewTable.LoadDoorViewTableAsync(viewModel.DoorAccessLevels);
                        }
                    }
                    else
                    {
                        // The header shows PrimaryName when the operator uses the system default
                        // language, and SecondaryName otherwise.
                        headerAccessLevelLabel.Text = viewModel.Operator.OperatorLanguage == OperatorLanguageType.SystemDefault ? viewModel.CurrentAccessLevel.PrimaryName : viewModel.CurrentAccessLevel.SecondaryName;
                        accessLevelViewTable.OwnerId = viewModel.SelectedDataRoot.Id;
                        accessLevelViewTable.IsSite = viewModel.IsSite;
                        accessLevelViewTable.FloorGroupList = viewModel.FloorGroupList;
                        // With schedules present, the access level's items are split between the
                        // two tables. Without any, both tables are filled with their all-valid
                        // layout instead.
                        if (viewModel.AccessLevelSchedules.Any() || viewModel.AccessLevelDoorGroupSchedules.Any())
                        {
                            AccessLevelModel currentDoorAccessLevel = viewModel.CurrentAccessLevel;
                            // Items with a negative FloorGroupId go to the door-group table and
                            // the rest to the door table. For example, items with FloorGroupId -1,
                            // 0 and 3 give the door table 0 and 3, and the door-group table -1.
                            // The door-group items are captured before AccessLevelItems is
                            // overwritten on the next line.
                            List<AccessLevelItemModel> doorGroupAccessLevelItems = viewModel.CurrentAccessLevel.AccessLevelItems.Where(x => x.FloorGroupId < 0).ToList();

                            currentDoorAccessLevel.AccessLevelItems = viewModel.CurrentAccessLevel.AccessLevelItems.Where(x => x.FloorGroupId >= 0).ToList();
                            await accessLevelViewTable.LoadAccessLevelTableAsync(viewModel.AccessLevelSchedules, currentDoorAccessLevel, doorList);

                            // The same model object is reused for the second table, now carrying
                            // only the door-group items.
                            currentDoorAccessLevel.AccessLevelItems = doorGroupAccessLevelItems.ToList();
                            await accessLevelDoorGroupViewTable.LoadAccessLevelTableAsync(viewModel.AccessLevelDoorGroupSchedules, currentDoorAccessLevel, doorGroupList);
                        }
                        else
                        {
                            await accessLevelViewTable.LoadAllValidTableAsync(viewModel.CurrentAccessLevel, doorList);
                            // The door-group table is loaded only when its section can be shown,
                            // matching the empty doorGroupList used otherwise.
                            if (viewModel.IsSaltoTabVisible)
                            {
                                await accessLevelDoorGroupViewTable.LoadAllValidTableAsync(viewModel.CurrentAccessLevel, doorGroupList);
                            }
                        }
                    }
                }

                // Recorded in both modes, so the next door-mode comparison is made against the
                // most recent selection.
                selectedDoorOrAccesLevel = e.SelectedItem;
                resetTable = false;
                IsCenterBusy = false;

                // The chosen site is written back as the operator's default only when it differs
                // from the stored value.
                if (viewModel.SelectedDataRoot != null && viewModel.SelectedDataRoot.Id != viewModel.OperatorSpaceDefaultSiteSelection)
                {
                    viewModel.OperatorSpaceDefaultSiteSelection = viewModel.SelectedDataRoot.Id;
                }

                // The chosen access level is stored the same way, but only when one is selected.
                if (viewModel.SelectedAccessLevel != null && viewModel.SelectedAccessLevel.Id != viewModel.OperatorSpaceDefaultAccessLevelSelection)
                {
                    viewModel.OperatorSpaceDefaultAccessLevelSelection = viewModel.SelectedAccessLevel.Id;
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        #region Binding and Commands
        /// <summary>
        /// All bindings are one-way, from the view model to the widgets.
        /// </summary>
        private void InitializeBindings()
        {
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, vm => vm.AccessLevelVisibility).On(accessLevelContentPanel, c => c.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, vm => vm.DoorAccessLevelVisibility).On(doorContentPanel, c => c.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.PlaceHolderVisibility).On(accessLevelContentPlaceholderPanel, p => p.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.CrudButtonsPanelVisibility).On(buttonPanel, p => p.Visibility).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.AddEnabled).On(addButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.EditEnabled).On(editButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.DeleteEnabled).On(deleteButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.DuplicateEnabled).On(duplicateButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.SaveEnabled).On(okCancel.OkButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.CancelEnabled).On(okCancel.CancelButton, b => b.Enabled).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.NoDoorsVisibility).On(noDoorsLabel, b => b.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.DoorViewTablePanelVisibility).On(doorViewTablePanel, p => p.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.HeaderDoorViewPanelVisibility).On(headerDoorViewPanel, p => p.Visibility).OneWay();
            Binding<AccessLevelViewModel, string>(viewModel, m => m.DoorViewHeaderText).On(headerDoorViewLabel, p => p.Text).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.NoAccessPanelVisibility).On(noAccessLevelPanel, p => p.Visibility).OneWay();
            Binding<AccessLevelViewModel, ENVisibility>(viewModel, m => m.SelectAddContinueVisibility).On(selectAddContinue, p => p.Visibility).OneWay();
            // The whole header switch between the Door and door-group sections is shown only when
            // IsSaltoTabVisible is true, converted to a visibility value.
            Binding<AccessLevelViewModel, bool>(viewModel, m => m.IsSaltoTabVisible).On(headerButtonsPanel, p => p.Visibility).Converter(new BooleanToENVisibilityConverter(), false).OneWay();
        }

        /// <summary>
        /// Save and Cancel act only in door mode. The CRUD buttons and the add-door-group button
        /// are routed to the handlers below.
        /// </summary>
        private void InitializeCommands()
        {
            Command(async () =>
            {
                if (viewModel.DoorAccessLevelVisibility == ENVisibility.Visible)
                {
                    // Save is disabled while the save and reload run, then restored to the value
                    // it had before the click.
                    bool previousSaveState = viewModel.SaveEnabled;
                    viewModel.SaveEnabled = false;
                    // Forces the door table to reload on the next selection pass, even though the
                    // selected item is unchanged.
                    resetTable = true;
                    // The view model saves whatever the door table currently holds, so the model
                    // is read from the table just before saving.
                    viewModel.DoorModel = doorViewTable.GetDoorAccessLevelModel();
                    if (await viewModel.SaveDoorView(CancellationToken))
                    {
                        // IsDirty is cleared only when the save reports success; the data is
                        // reloaded in either case.
                        IsDirty = false;
                    }

                    await viewModel.LoadDataAsync(CancellationToken);
                    viewModel.SaveEnabled = previousSaveState;
                }
            }).ClickOn(okCancel.OkButton);

            Command(async () =>
            {
                if (viewModel.DoorAccessLevelVisibility == ENVisibility.Visible)
                {
                    // Edits are dropped and reloaded only when CanDestroy returns true.
                    if (CanDestroy())
                    {
                        resetTable = true;
                        await viewModel.LoadDataAsync(CancellationToken);
                        IsDirty = false;
                    }
                }
            }).ClickOn(okCancel.CancelButton);

            Command(viewModel, m => new Action(() =>
            {
                AddAccessLevel_Click();
            })).ClickOn(addButton);

            Command(viewModel, m => new Action(() =>
            {
                EditAccessLevel_Click();
            })).ClickOn(editButton);

            Command(viewModel, m => new Action(() =>
            {
                DuplicateAccessLevel_Click();
            })).ClickOn(duplicateButton);

            Command(viewModel, m => new Action(() =>
            {
                DeleteAccessLevel();
            })).ClickOn(deleteButton, false);

            Command(viewModel, m => new Action(() =>
            {
                AddDoorGroup_Click();
            })).ClickOn(addDoorGroupButton, false);
        }

        /// <summary>
        /// An AccessLevelEditView built without an access level id is used for adding.
        /// </summary>
        private void AddAccessLevel_Click()
        {
            Navigation.PushView(() => new AccessLevelEditView(viewModel.SelectedDataRoot, viewModel.IsSite, viewModel.FloorGroupList));
        }

        /// <summary>
        /// Passing the selected access level's Id opens it for editing; this assumes
        /// SelectedAccessLevel is set.
        /// </summary>
        private void EditAccessLevel_Click()
        {
            Navigation.PushView(() => new AccessLevelEditView(viewModel.SelectedDataRoot, viewModel.SelectedAccessLevel.Id, viewModel.IsSite, viewModel.FloorGroupList));
        }

        /// <summary>
        /// The same arguments as editing, plus a trailing true, request the duplicate form of the
        /// edit view.
        /// </summary>
        private void DuplicateAccessLevel_Click()
        {
            Navigation.PushView(() => new AccessLevelEditView(viewModel.SelectedDataRoot, viewModel.SelectedAccessLevel.Id, viewModel.IsSite, viewModel.FloorGroupList, true));
        }

        /// <summary>
        /// The value returned by the view model's delete decides whether the left list drops its
        /// previous selection when it reloads.
        /// </summary>
        private async Task DeleteAccessLevel()
        {
            clearPreviousSelection = await viewModel.DeleteAccessLevel();
            await leftControl.ReloadListBoxAsync(clearPreviousSelection);
        }

        /// <summary>
        /// Receives the selected site and the view model's DoorListModel.
        /// </summary>
        private void AddDoorGroup_Click()
        {
            Navigation.PushView(() => new AddDoorGroupView(viewModel.SelectedDataRoot, viewModel.DoorListModel));
        }

        /// <summary>
        /// A double click opens the edit view only when the list holds access levels, that is, when
        /// door mode is collapsed.
        /// </summary>
        private void LeftControl_ListBoxDoubleClick(object sender, NMouseButtonEventArgs e)
        {
            if (viewModel.DoorAccessLevelVisibility == ENVisibility.Collapsed)
            {
                Navigation.PushView(() => new AccessLevelEditView(viewModel.SelectedDataRoot, viewModel.SelectedAccessLevel.Id, viewModel.IsSite, viewModel.FloorGroupList));
            }
        }
        #endregion

        /// <summary>
        /// The door-group section is offered only when at least one door has an ExternalType above
        /// 0 and the current operator has IsSaltoConfigured set. For example, a list of two doors
        /// with ExternalType 0 hides it whatever the operator setting.
        /// </summary>
        public void CheckSaltoConfiguration(List<DoorFieldModel> doorlist)
        {
            viewModel.IsSaltoTabVisible = doorlist.Any(x => x.ExternalType > 0) && ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured;
            if (!viewModel.IsSaltoTabVisible)
            {
                // Clicks DoorSectionButton so the door-group content is not left showing once the
                // section is unavailable; the click handler returns at once if the door section is
                // already current.
                DoorSectionButton.DoClick();
                this.addDoorGroupButton.Enabled = false;
                this.addDoorGroupButton.Visibility = ENVisibility.Collapsed;
            }
            else
            {
                this.addDoorGroupButton.Enabled = true;
                this.addDoorGroupButton.Visibility = ENVisibility.Visible;
            }
        }

        #region Base methods
        /// <summary>
        /// The base view places these widgets in the centre, top and left sidebar areas.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return buttonPanel;
        }

        public override NWidget GetLeftSideBarWidget()
        {
            return leftPanel;
        }

        /// <summary>
        /// When a pushed view such as the edit or add-door-group view closes with OK, the search
        /// field is cleared and the list reloaded, keeping the previous selection.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            if (windowResult == ENWindowResult.OK)
            {
                leftControl.ResetSearchField();
                await leftControl.ReloadListBoxAsync(false);
            }
        }
        #endregion

        /// <summary>
        /// Assigned inside InitializeComponents. CheckSaltoConfiguration and the section handlers
        /// rely on it being set before any selection arrives.
        /// </summary>
        public CSectionButton DoorSectionButton { get; set; }

        public CSectionButton DoorGroupSectionButton { get; set; }

        #region Visual Components
        /// <summary>
        /// Builds every widget, then nests them. Several SetFx formulas tie a panel's minimum
        /// height to its parent's, so the panels stretch with the tab.
        /// </summary>
        public void InitializeComponents()
        {

            // Main content panel
            mainPanel = new NDockPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
                UserClass = "ConfigurationScheduleMainRightContent"
            };

            // For example, a grandparent PreferredWidth of 1000 gives a minimum width of 998. The
            // height formula also subtracts the parent's horizontal scrollbar height.
            mainPanel.SetFx(NBoxElement.MinWidthProperty, "$Parent.$Parent.PreferredWidth - 2");
            mainPanel.SetFx(NBoxElement.MinHeightProperty, "$Parent.$Parent.PreferredHeight - 2 - $Parent.HScrollBar.Height");

            // Left
            leftPanel = new NStackPanel()
            {
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Middle,
            };

            #region Access Level View
            // Access Level
            accessLevelContentPanel = new NStackPanel()
            {
                Visibility = ENVisibility.Visible,
                UserClass = "AccessLevelMainRightContent"
            };
            // With a parent MinHeight of 600, this panel's minimum height becomes 510.
            accessLevelContentPanel.SetFx("MinHeight", "$Parent.MinHeight - 90");

            // Button Panel
            buttonPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "ConfigurationScheduleMainRightContentStack"
            };

            // The four CRUD buttons are created from the shared factory by action type, so each
            // gets that type's standard look.
            addButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add);

            editButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit);

            duplicateButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Duplicate);

            deleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete);

            // Uses the Add action look with the SR.AddDoorGroup text instead of the default label.
            addDoorGroupButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add, SR.AddDoorGroup);
            addDoorGroupButton.Enabled = false;
            addDoorGroupButton.Visibility = ENVisibility.Collapsed;

            buttonPanel.Add(addButton);
            buttonPanel.Add(editButton);
            buttonPanel.Add(duplicateButton);
            buttonPanel.Add(deleteButton);
            buttonPanel.Add(addDoorGroupButton);

            // table header panel and label
            headerAccessLevelPanel = new NStackPanel
            {
                UserClass = "AccessLevelViewTitleContainer"
            };

            headerAccessLevelLabel = new CH1Label();

            headerDoorViewPanel = new NStackPanel
            {
                UserClass = "AccessLevelViewTitleContainer"
            };

            headerDoorViewLabel = new CH1Label();

            // table container
            accessLevelViewTable = CreateControl<AccessLevelTableControl>(() => new AccessLevelTableControl());
            // Two separate table instances are kept: one for the access-level layout and one for
            // the door layout.
            doorViewTable = CreateControl<AccessLevelTableControl>(() => new AccessLevelTableControl());

            // The door-group table is built with the (null, true) constructor arguments, unlike
            // the other two.
            accessLevelDoorGroupViewTable = CreateControl<AccessLevelTableControl>(() => new AccessLevelTableControl(null, true));

            accessLevelDoorGroupContentPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 10,
            };

            // Follows the same parent-minus-90 rule as the other content panels, so it lines up
            // when swapped in for the door section.
            accessLevelDoorGroupContentPanel.SetFx("MinHeight", "$Parent.MinHeight - 90");

            accessLevelDoorGroupContentPanel.Add(accessLevelDoorGroupViewTable);

            // Door Content
            doorContentPanel = new NStackPanel()
            {
                Visibility = ENVisibility.Visible,
                UserClass = "AccessLevelMainRightContent"
            };
            // The door-mode content follows the same height rule, since only one of these panels
            // is visible at a time.
            doorContentPanel.SetFx("MinHeight", "$Parent.MinHeight - 90");


            // Button Panel
            saveCancelButtonsPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "ConfigurationScheduleDoorViewButtonContent"
            };
            // Section Panel
            doorViewTableSection = new NStackPanel()
            {
                UserClass = "AccessLevelMainTableSection"
            };

            // The door-view section keeps a smaller margin of 50 because it sits below the
            // Save/Cancel row inside doorContentPanel.
            doorViewTableSection.SetFx("MinHeight", "$Parent.MinHeight - 50");

            // Content Inner panel
            contentInnerPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FitMode = ENStackFitMode.Last,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 10
            };

            // The inner panels subtract 20 from their parent's minimum height, so each nesting
            // level leaves some spacing at the bottom.
            contentInnerPanel.SetFx("MinHeight", "$Parent.MinHeight - 20");

            // Inner left panel
            contentInnerLeftPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                Width = 200,
                UserClass = "TabularMenuContainer",
                Visibility = ENVisibility.Collapsed,
            };

            // A fixed width of 200 is set for the sidebar, which starts collapsed.
            contentInnerLeftPanel.SetFx("MinHeight", "$Parent.MinHeight - 20");

            // 2nd inner Left panel
            contentInner2LeftPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                Margins = new NMargins(5, 5, 5, 5),
                Padding = new NMargins(20, 45, 20, 10),
                UserClass = "TabularMenuContainer",
                BackgroundFill = new NColorFill(NColor.LightGray)
            };

            // The grey sidebar takes its parent's full minimum height with no reduction.
            contentInner2LeftPanel.SetFx("MinHeight", "$Parent.MinHeight");

            contentInnerRightPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom
            };

            // Right column: header buttons first, then the section content that the click handlers
            // swap.
            contentInnerRightPanel.SetFx("MinHeight", "$Parent.MinHeight - 20");

            // Header Buttons panel
            doorHeaderButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            // Both header switch panels are docked left in this panel, and visibility decides
            // which one is seen.
            headerButtonsPanel = new NDockPanel
            {
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            // Header Door button for the door section, drawn in the primary style with a normal
            // and an inverse image.
            DoorHeaderSectionButton = new CImageButton(CResources.Image_Various_stop_normal_png, SR.Door)
            {
                Margins = new NMargins(5, 0, 0, 0),
                InverseImage = CResources.Image_Various_stop_inverse_png
            };

            // Header door-group button, drawn in the secondary style while the door section is
            // active.
            DoorGroupHeaderSectionButton = new CImageSecondaryButton(CResources.Image_Various_sort_normal_png, SR.DoorGroupSalto)
            {
                InverseImage = CResources.Image_Various_sort_inverse_png
            };

            doorHeaderButtonsPanel.Add(DoorHeaderSectionButton);
            doorHeaderButtonsPanel.Add(DoorGroupHeaderSectionButton);

            // Starts collapsed because the door section is the initial selection.
            doorsGroupHeaderButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing",
                Visibility = ENVisibility.Collapsed
            };

            // Same Door text and images as DoorHeaderSectionButton, but in the secondary style,
            // because this panel is shown while the door-group section is active.
            DoorsGroupHeaderSectionButton = new CImageSecondaryButton(CResources.Image_Various_stop_normal_png, SR.Door)
            {
                Margins = new NMargins(5, 0, 0, 0),
                InverseImage = CResources.Image_Various_stop_inverse_png
            };

            // The door-group button uses the primary style in this panel to mark it as the active
            // section.
            DoorsGroupGroupHeaderSectionButton = new CImageButton(CResources.Image_Various_sort_normal_png, SR.DoorGroupSalto)
            {
                InverseImage = CResources.Image_Various_sort_inverse_png
            };

            doorsGroupHeaderButtonsPanel.Add(DoorsGroupHeaderSectionButton);
            doorsGroupHeaderButtonsPanel.Add(DoorsGroupGroupHeaderSectionButton);

            headerButtonsPanel.Add(doorHeaderButtonsPanel, ENDockArea.Left);
            headerButtonsPanel.Add(doorsGroupHeaderButtonsPanel, ENDockArea.Left);
            // Access Level Table Section
            accessLevelTableSection = new NStackPanel
            {
                UserClass = "AccessLevelTableContainer",
            };

            accessLevelTableSection.SetFx("MinHeight", "$Parent.MinHeight - 20");
            // Sidebar section buttons are created through this small factory from a title only.
            Func<string, CSectionButton> CreateSectionButton = (string title) => new CSectionButton(title);

            contentInner2LeftPanel.Add(DoorSectionButton = CreateSectionButton(SR.Door));
            contentInner2LeftPanel.Add(DoorGroupSectionButton = CreateSectionButton(SR.DoorGroupSalto));

            // The door section is the initial state, so its content and Active style are set
            // before any click.
            currentSelectedButton = DoorSectionButton;
            currentSelectedContent = accessLevelTableSection;

            DoorSectionButton.AddUserClass("Active", false);
            DoorHeaderSectionButton.AddUserClass("Active", false);

            // Sidebar and header buttons share the two handlers below, so any Door button switches
            // to the door section and any door-group button to the door-group section.
            DoorSectionButton.Click += DoorSectionButton_Click;
            DoorGroupSectionButton.Click += DoorGroupSectionButton_Click;
            DoorHeaderSectionButton.Click += DoorSectionButton_Click;
            DoorGroupHeaderSectionButton.Click += DoorGroupSectionButton_Click;
            DoorsGroupHeaderSectionButton.Click += DoorSectionButton_Click;
            DoorsGroupGroupHeaderSectionButton.Click += DoorGroupSectionButton_Click;

            // Door Table 
            doorViewTablePanel = new NStackPanel()
            {
                UserClass = "AccessLevelTableContainer",
                FitMode = ENStackFitMode.Middle,
                FillMode = ENStackFillMode.Last,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit,
            };

            // The door table panel fills its section and follows the same minus-20 height rule.
            doorViewTablePanel.SetFx("MinHeight", "$Parent.MinHeight - 20");

            doorViewTablePanel.Add(doorViewTable);

            accessLevelTableSection.Add(accessLevelViewTable);

            // Save/Cancel buttons
            okCancel = new COkCancel(SR.Save);
            // okCancel is also passed to SetActionButtons in the constructor, so it must be
            // created here.
            saveCancelButtonsPanel.Add(okCancel);


            // Header DoorView Panel
            headerDoorViewPanel.Add(headerDoorViewLabel);

            // Left Content
            doorViewTableSection.Add(headerDoorViewPanel);
            doorViewTableSection.Add(doorViewTablePanel);

            // Right Content
            doorContentPanel.Add(saveCancelButtonsPanel);
            // Door mode stacks the Save/Cancel row above the header and door table.
            doorContentPanel.Add(doorViewTableSection);

            // Header Access Level Panel
            headerAccessLevelPanel.Add(headerAccessLevelLabel);
            // The access-level header is added first, so it stays above contentInnerPanel, which
            // is appended later.
            accessLevelContentPanel.Add(headerAccessLevelPanel);
            #endregion

            #region Access Level Placeholder
            // Content for the access level table placeholder
            accessLevelContentPlaceholderPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            // Centered row that holds the "select a component" prompt inside the placeholder.
            topTextPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            placeHolderTextLabel = new CH1Label(SR.PleaseClickSelectComponentFromTheDropDownList)
            {
                UserClass = "Italic",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            topTextPanel.Add(placeHolderTextLabel);
            accessLevelContentPlaceholderPanel.Add(topTextPanel);

            // Starts collapsed; its NoDoorsVisibility binding shows it when there are no doors.
            noDoorsLabel = new CH1Label(SR.ThereAreNoDoorsToDisplay)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                Visibility = ENVisibility.Collapsed
            };

            // Holds the two "no access levels" lines stacked vertically, centred in the main
            // panel.
            noAccessLevelPanel = new NStackPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Center,
            };

            noAccessLevelLabel = new NLabel(SR.ThereAreNoAccessLevels)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                TextAlignment = ENContentAlignment.MiddleCenter
            };

            selectAddContinue = new NLabel(SR.SelectAddContinue)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                TextAlignment = ENContentAlignment.MiddleCenter
            };

            noAccessLevelPanel.Add(noAccessLevelLabel);
            noAccessLevelPanel.Add(selectAddContinue);

            // Every centre child of mainPanel is docked Center, and the visibility bindings decide
            // which of them shows.
            mainPanel.Add(accessLevelContentPlaceholderPanel, ENDockArea.Center);

            // The header switch is made as wide as its parent, so its docked buttons sit at the
            // left edge of the full row.
            headerButtonsPanel.SetFx("PreferredWidth", "$Parent.Width");

            contentInnerLeftPanel.Add(contentInner2LeftPanel);

            contentInnerPanel.Add(contentInnerLeftPanel);
            contentInnerPanel.Add(contentInnerRightPanel);
            // The header buttons go into the right column before any section content, so the
            // swapped content is always appended after them.
            contentInnerRightPanel.Add(headerButtonsPanel);

            // accessLevelTableSection is the initial currentSelectedContent, so it is added here;
            // the door-group panel is attached only by DoorGroupSectionButton_Click.
            contentInnerRightPanel.Add(accessLevelTableSection);
            accessLevelContentPanel.Add(contentInnerPanel);
            #endregion

            // Door content, access-level content and the two empty-state widgets are added after
            // the placeholder; all dock in the centre.
            mainPanel.Add(doorContentPanel, ENDockArea.Center);
            mainPanel.Add(accessLevelContentPanel, ENDockArea.Center);
            mainPanel.Add(noDoorsLabel, ENDockArea.Center);
            mainPanel.Add(noAccessLevelPanel, ENDockArea.Center);
        }

        /// <summary>
        /// Switches the right column to the door table. It returns at once if the door section is
        /// already current, which also makes the programmatic click in CheckSaltoConfiguration
        /// harmless.
        /// </summary>
        private void DoorSectionButton_Click(NEventArgs arg)
        {
            if (currentSelectedButton == DoorSectionButton)
                return;

            // The door-group sidebar button loses its selected and Active styling and is redrawn,
            // so only one section looks active.
            DoorGroupSectionButton.RemoveUserClass("selected");
            DoorGroupSectionButton.RemoveUserClass("Active");
            DoorGroupSectionButton.InvalidateDisplay();

            doorHeaderButtonsPanel.Visibility = ENVisibility.Visible;
            doorsGroupHeaderButtonsPanel.Visibility = ENVisibility.Collapsed;
            // In the door section the header row has no bottom margin.
            headerButtonsPanel.Margins = new NMargins(0, 0, 0, 0);

            // The previous content is removed before the new one is added, so the column only ever
            // holds the header plus one section.
            contentInnerRightPanel.RemoveChild(currentSelectedContent);

            currentSelectedButton = DoorSectionButton;
            currentSelectedContent = accessLevelTableSection;
            DoorSectionButton.AddUserClass("Active", false);

            contentInnerRightPanel.Add(currentSelectedContent);
        }

        /// <summary>
        /// Mirror of DoorSectionButton_Click for the door-group section: it swaps in
        /// accessLevelDoorGroupContentPanel and shows the header panel whose door-group button uses
        /// the primary style.
        /// </summary>
        private void DoorGroupSectionButton_Click(NEventArgs arg)
        {
            if (currentSelectedButton == DoorGroupSectionButton)
                return;

            DoorSectionButton.RemoveUserClass("selected");
            DoorSectionButton.RemoveUserClass("Active");
            DoorSectionButton.InvalidateDisplay();

            doorsGroupHeaderButtonsPanel.Visibility = ENVisibility.Visible;             //only door group
            doorHeaderButtonsPanel.Visibility = ENVisibility.Collapsed;
            // The door-group section leaves a 5-unit gap below the header row.
            headerButtonsPanel.Margins = new NMargins(0, 0, 0, 5);


            // Removes whichever content is current before the door-group panel is appended after
            // the header.
            contentInnerRightPanel.RemoveChild(currentSelectedContent);

            currentSelectedButton = DoorGroupSectionButton;
            currentSelectedContent = accessLevelDoorGroupContentPanel;
            DoorGroupSectionButton.AddUserClass("Active", false);

            contentInnerRightPanel.Add(currentSelectedContent);
        }
        #endregion
    }
}
