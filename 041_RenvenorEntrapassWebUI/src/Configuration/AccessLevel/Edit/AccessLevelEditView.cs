/*
 * Builds the tab view that adds, edits or duplicates an access level. The header holds Save/Cancel
 * and the naming fields. The body switches between a door table and a door-group table, each with
 * schedule assign buttons; the door table also has floor-group assign buttons. The constructors
 * lay out every widget and create the view model. Created then loads the tables, binds widgets,
 * wires commands and starts change tracking, so bindings and commands exist only after loading
 * succeeds. Table selection stores the chosen row on the view model; assign handlers edit that row
 * and redraw it, and Save gathers rows from both tables before saving.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Controls.ScheduleControl.ScheduleWindow;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.FloorGroupWindow;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.Edit
{
    public class AccessLevelEditView : TabViewBase
    {
        #region Properties

        /// <summary>
        /// Holds the access level, the loaded door and door-group lists, the rows selected in each
        /// table and the enabled and visibility flags that the bindings push onto the buttons.
        /// </summary>
        private AccessLevelEditViewModel viewModel;

        private NStackPanel headerStackPanel;

        NStackPanel saveCancelButtonsPanel;
        public CSectionButton DoorSectionButton { get; set; }
        public CSectionButton DoorGroupSectionButton { get; set; }

        /// <summary>
        /// Center widget returned by GetCenterWidget; holds the site name label and the inner panel
        /// that hosts whichever section is current.
        /// </summary>
        NDockPanel contentPanel;
        NStackPanel contentInnerPanel;
        /// <summary>
        /// Collapsed at creation; holds contentInner2LeftPanel with the side Door and Door Group
        /// section buttons, so those buttons exist and take clicks even while hidden.
        /// </summary>
        NStackPanel contentInnerLeftPanel;
        NStackPanel contentInner2LeftPanel;
        NStackPanel contentInnerRightPanel;

        COkCancel okCancel;

        NamingControl namingControl;

        private NStackPanel scheduleAndFloorGroupButtonsPanel;
        private NStackPanel doorHeaderButtonsPanel;

        NDockPanel headerButtonsPanel;

        NStackPanel scheduleAndFloorGroupPanel;

        NStackPanel assignButtonPanel;

        NStackPanel schedulePanel;
        CH5Label scheduleLabel;
        CImageButton assignScheduleButton;
        CImageSecondaryButton unassignScheduleButton;
        public CImageButton DoorHeaderSectionButton;
        public CImageSecondaryButton DoorGroupHeaderSectionButton;

        NStackPanel floorGroupPanel;
        CH5Label floorGroupLabel;
        CImageButton assignFloorGroupButton;
        CImageSecondaryButton unassignFloorGroupButton;

        CH1Label siteNameLabel;

        /// <summary>
        /// Read only in the edit path of Created, where it is passed to CheckFloorGroupButtonState.
        /// </summary>
        private bool ShowFloorGroupButtons => tableControl.ShowFloorGroup;

        /// <summary>
        /// Door table; tableDoorGroupControl is the same control type created with a true flag and
        /// fed door groups instead of doors.
        /// </summary>
        AccessLevelTableControl tableControl;

        NStackPanel doorsGroupHeaderButtonsPanel;
        NDockPanel headerdoorsGroupButtonsPanel;
        private NStackPanel scheduleAndFloorGroupButtonsDoorGroupPanel;
        NStackPanel scheduleAndFloorGroupDoorGroupPanel;
        NStackPanel assignButtonDoorGroupPanel;
        NStackPanel scheduleDoorGroupPanel;
        CH5Label scheduleDoorGroupLabel;
        CImageButton assignScheduleDoorGroupButton;
        CImageSecondaryButton unassignScheduleDoorGroupButton;
        AccessLevelTableControl tableDoorGroupControl;

        public CImageSecondaryButton DoorsGroupHeaderSectionButton;
        public CImageButton DoorsGroupGroupHeaderSectionButton;

        /// <summary>
        /// Copied onto each table's IsSite before it loads and before each row update.
        /// </summary>
        private bool IsSite { get; set; }

        /// <summary>
        /// Tracks which section button is current, so a repeated click on the same section returns
        /// at once; currentSelectedContent is the panel removed from contentInnerRightPanel when
        /// the section switches.
        /// </summary>
        public NButton currentSelectedButton;
        private NWidget currentSelectedContent;



        #endregion

        /// <summary>
        /// Add mode: the view model is built without an access level id, which leads Created into
        /// the "new" loading path that fills the tables from templates.
        /// </summary>
        public AccessLevelEditView(DataRootModel parent, bool isSite, ICollection<FloorGroupFieldModel> floorGroupList)
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.AccessLevel, ViewOperation.Add))
        {
            Title = SR.AddAccessLevel;
            IsSite = isSite;
            // Must be set before InitializeComponents, which reads parent.Description for the site
            // name label.
            this.parent = parent;
            // Widgets are created before the view model exists; nothing here reads viewModel,
            // since bindings and commands are attached later in Created.
            InitializeComponents();
            this.viewModel = new AccessLevelEditViewModel(parent, floorGroupList)
            {
                RightsNeededToSave = AccessExtendedRights.Add
            };
            InitializeVariable();
            this.SetActionButtons(okCancel);
        }

        /// <summary>
        /// Edit mode, or duplicate mode when duplicate is true: the id is loaded, but the view is
        /// named as an Add operation and saving requires the Duplicate right instead of Edit.
        /// </summary>
        public AccessLevelEditView(DataRootModel parent, int accessLevelId, bool isSite, ICollection<FloorGroupFieldModel> floorGroupList, bool duplicate = false)
            : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.AccessLevel, duplicate ? ViewOperation.Add : ViewOperation.Edit))
        {
            IsSite = isSite;
            this.parent = parent;
            InitializeComponents();
            this.viewModel = new AccessLevelEditViewModel(parent, accessLevelId, floorGroupList, duplicate)
            {
                RightsNeededToSave = duplicate ? AccessExtendedRights.Duplicate : AccessExtendedRights.Edit
            };
            InitializeVariable();
            // A duplicate starts with blank names in both languages, so the copy does not carry
            // the source's names.
            if (duplicate)
            {
                this.Title = SR.DuplicateAccessLevel;
                this.namingControl.PrimaryLanguage.Text = string.Empty;
                this.namingControl.SecondaryLanguage.Text = string.Empty;
            }
            else
            {
                this.Title = SR.EditAccessLevel;
            }
            this.SetActionButtons(okCancel);
        }

        private void InitializeVariable()
        {
            this.Help = GetHelpFilePath.EditAccessLevelWindow;
        }

        public override NWidget GetCenterWidget()
        {
            return this.contentPanel;
        }

        public override NWidget GetTopWidget()
        {
            return this.headerStackPanel;
        }

        /// <summary>
        /// async void because it overrides the framework hook; any OperationCanceledException from
        /// the view's CancellationToken ends loading quietly, and then bindings, commands and
        /// tracking are never set up.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            try
            {
                this.tableControl.FloorGroupList = this.viewModel.FloorGroupList;
                // An id of 0 marks a new access level: tables are filled from templates. Otherwise
                // the saved access level and its rows are loaded.
                if (viewModel.AccessLevelId == 0)
                {
                    await this.LoadNewTableAsync();
                    // IsSaltoTabVisible is only decided inside LoadNewTableAsync or LoadTableAsync
                    // through CheckSaltoConfiguration, so the door table has to load before this
                    // check.
                    if (viewModel.IsSaltoTabVisible)
                    {
                        await this.LoadNewDoorGroupTableAsync();
                    }

                }
                else
                {
                    await this.LoadTableAsync();
                    if (viewModel.IsSaltoTabVisible)
                    {
                        await LoadDoorGroupTableAsync();
                    }

                    this.viewModel.CheckFloorGroupButtonState(this.ShowFloorGroupButtons);
                }

                // Bindings and commands come after loading, so they see the loaded AccessLevel
                // rather than an empty one.
                this.InitializeBindings();
                this.InitializeCommands();

                // Tracking starts on the access level and then on every row of both tables; Save
                // later clears it with ClearTrackingChanges before leaving.
                this.StartTrackingChanges(this.viewModel.AccessLevel);
                // The door-table rows come first, then the door-group rows are appended when the
                // door-group section is in use; Save rebuilds the list the same way.
                viewModel.AccessLevelItemList = this.tableControl.GetAccessLevels();

                if (viewModel.IsSaltoTabVisible)
                {
                    this.tableDoorGroupControl.GetAccessLevels()?.ForEach(x => viewModel.AccessLevelItemList.Add(x));
                }

                foreach (var accessLevelItem in viewModel.AccessLevelItemList)
                {
                    this.StartTrackingChanges(accessLevelItem);
                }
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// OneWay bindings copy view-model flags onto buttons and panels; the names are bound
        /// TwoWay, and the primary name also drives an error label and message in the naming
        /// control.
        /// </summary>
        private void InitializeBindings()
        {
            this.Binding(this.viewModel, m => m.SaveEnabled).On(this.okCancel.OkButton, w => w.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.AccessLevel.PrimaryName).On(this.namingControl.PrimaryLanguage, t => t.Text).TwoWay().ErrorAssociation(this.namingControl.PrimaryLanguageLabel).ErrorMessage(this.namingControl.PrimaryLanguageErrorMessageLabel);
            this.Binding(this.viewModel, m => m.AccessLevel.SecondaryName).On(this.namingControl.SecondaryLanguage, t => t.Text).TwoWay();

            this.Binding(this.viewModel, m => m.UnassignScheduleEnabled).On(this.unassignScheduleButton, b => b.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.AssignScheduleEnabled).On(this.assignScheduleButton, b => b.Enabled).OneWay();

            this.Binding(this.viewModel, m => m.UnassignDoorGroupScheduleEnabled).On(this.unassignScheduleDoorGroupButton, b => b.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.AssignDoorGroupScheduleEnabled).On(this.assignScheduleDoorGroupButton, b => b.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.UnassignFloorGroupEnabled).On(this.unassignFloorGroupButton, b => b.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.AssignFloorGroupEnabled).On(this.assignFloorGroupButton, b => b.Enabled).OneWay();
            // FloorGroupVisibility is already an ENVisibility, so it needs no converter, unlike
            // the two bool-to-visibility bindings below.
            this.Binding(this.viewModel, m => m.FloorGroupVisibility).On(this.floorGroupPanel, b => b.Visibility).OneWay();
            // Both header button panels follow IsSaltoTabVisible, so without door-group support
            // neither header offers a way to switch sections.
            this.Binding(this.viewModel, m => m.IsSaltoTabVisible).On(this.doorHeaderButtonsPanel, p => p.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            this.Binding(this.viewModel, m => m.IsSaltoTabVisible).On(this.doorsGroupHeaderButtonsPanel, p => p.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
        }

        /// <summary>
        /// Each command only forwards to a handler method of this view. Unassign and Save clicks
        /// pass withRevalidating: true, and Save also runs AccessLevelValidator.
        /// </summary>
        private void InitializeCommands()
        {
            this.Command(viewModel, m => () =>
           {
               this.AssignSchedule();
           })
            .ClickOn(this.assignScheduleButton);

            this.Command(viewModel, m => () =>
           {
               this.UnassignScheduleButton();
           })
           .ClickOn(this.unassignScheduleButton, withRevalidating: true);

            this.Command(viewModel, m => () =>
            {
                this.AssignDoorGroupSchedule();
            })
               .ClickOn(this.assignScheduleDoorGroupButton);

            this.Command(viewModel, m => () =>
            {
                this.UnassignDoorGroupScheduleButton();
            })
               .ClickOn(this.unassignScheduleDoorGroupButton, withRevalidating: true);

            this.Command(viewModel, m => () =>
           {
               this.AssignFloorGroup();
           })
            .ClickOn(this.assignFloorGroupButton);

            this.Command(viewModel, m => () =>
          {
              this.UnassignFloorGroup();
          })
          .ClickOn(this.unassignFloorGroupButton, withRevalidating: true);

            this.Command(viewModel, m => () =>
            {
                this.Save();
            }).
            ClickOn(this.okCancel.OkButton, withRevalidating: true).
            Validate(new AccessLevelValidator());

            // Cancel does not save; it pops the view with the same ENWindowResult.OK that a
            // successful Save uses.
            this.okCancel.CancelButton.Click += (args) =>
            {
                this.Navigation.PopView(ENWindowResult.OK);
            };
        }

        /// <summary>
        /// Creation path for the door table. It loads the view-model data and doors, decides
        /// whether the door-group section is shown, and then fills the table from the parent's
        /// access level templates.
        /// </summary>
        private async Task LoadNewTableAsync()
        {
            this.tableControl.IsSite = this.IsSite;
            await this.viewModel.LoadData(false, this.CancellationToken);
            await this.viewModel.LoadDoorsAsync(parent, this.CancellationToken);
            CheckSaltoConfiguration(viewModel.DoorList.ToList());

            var accessLevelTemplateList = await this.viewModel.GetAccessLevelTemplateListAsync(this.viewModel.Parent.Id, this.CancellationToken);
            // false and 0 select the door form of the table; the door-group table passes true and
            // the parent id.
            this.tableControl.LoadAccessLevelTemplateTable(accessLevelTemplateList.ToList(), false, 0);

            // The floor-group panel is shown as soon as any template row is an elevator cab;
            // otherwise it keeps whatever visibility the view model starts with.
            if (accessLevelTemplateList.Any(i => i.ElevatorCab == true))
            {
                this.viewModel.FloorGroupVisibility = ENVisibility.Visible;
            }
        }

        /// <summary>
        /// Creation path for the door-group table. It builds one template row per loaded door group
        /// and feeds those rows to the table in door-group mode.
        /// </summary>
        private async Task LoadNewDoorGroupTableAsync()
        {
            this.tableDoorGroupControl.IsSite = this.IsSite;
            await this.viewModel.LoadDoorGroupsAsync(parent, CancellationToken);
            await this.viewModel.LoadDoorGroupListAsync(this.viewModel.Parent.Id, false, DoorExtraFieldType.All, this.CancellationToken);
            var accessLevelTemplateList = await this.viewModel.GetAccessLevelTemplateListAsync(this.viewModel.Parent.Id, this.CancellationToken);

            var templateDoorGroupList = new List<AccessLevelTemplateModel>();
            // Every door-group row takes the ExtendedSchedule value of the first template returned
            // for the parent.
            var extendedScheduleVal = accessLevelTemplateList.FirstOrDefault().ExtendedSchedule.Value;
            // The door-group Id goes into DoorId as a string, and ElevatorCab is forced to false,
            // so these rows never count toward floor-group visibility.
            viewModel.DoorGroupList?.ForEach(x => { templateDoorGroupList.Add(new AccessLevelTemplateModel { DoorId = x.Id.ToString(), Description = x.Description, ExtendedSchedule = extendedScheduleVal, ElevatorCab = false }); });
            this.tableDoorGroupControl.LoadAccessLevelTemplateTable(templateDoorGroupList, true, this.viewModel.Parent.Id);
        }

        /// <summary>
        /// Edit path for the door table. The data load uses false here and true in
        /// LoadDoorGroupTableAsync, and the Salto check runs on the loaded doors before the table
        /// is filled.
        /// </summary>
        private async Task LoadTableAsync()
        {
            this.tableControl.IsSite = this.IsSite;
            await this.viewModel.LoadData(false, this.CancellationToken);
            this.tableControl.OwnerId = viewModel.Parent.Id;
            await this.viewModel.LoadDoorListAsync(this.viewModel.Parent.Id, false, DoorExtraFieldType.All, this.CancellationToken);
            CheckSaltoConfiguration(viewModel.DoorList.ToList());
            // A null AllValId counts as false: the access level's own rows are loaded. True loads
            // the all-valid form of the table instead.
            if (!this.viewModel.AccessLevel.AllValId.GetValueOrDefault())
            {
                await this.tableControl.LoadAccessLevelTableAsync(this.viewModel.AccessLevel, this.viewModel.DoorList);
            }
            else
            {
                await this.tableControl.LoadAllValidTableAsync(this.viewModel.AccessLevel, this.viewModel.DoorList);
            }
        }

        /// <summary>
        /// Edit path for the door-group table; it mirrors LoadTableAsync but passes true to
        /// LoadData and to LoadAccessLevelTableAsync for the door-group form.
        /// </summary>
        private async Task LoadDoorGroupTableAsync()
        {
            this.tableDoorGroupControl.IsSite = this.IsSite;
            await this.viewModel.LoadData(true, this.CancellationToken);
            tableDoorGroupControl.OwnerId = viewModel.Parent.Id;
            await this.viewModel.LoadDoorGroupListAsync(this.viewModel.Parent.Id, false, DoorExtraFieldType.All, this.CancellationToken);
            if (!this.viewModel.AccessLevel.AllValId.GetValueOrDefault())
            {
                await this.tableDoorGroupControl.LoadAccessLevelTableAsync(this.viewModel.AccessLevel, this.viewModel.DoorGroupList, true);
            }
            else
            {
                await this.tableDoorGroupControl.LoadAllValidTableAsync(this.viewModel.AccessLevel, this.viewModel.DoorGroupList);
            }
        }

        /// <summary>
        /// Door-table selection is stored on the view model for the assign and unassign handlers.
        /// The schedule and floor-group panel starts Hidden, is revealed on the first selection and
        /// is never hidden again here.
        /// </summary>
        private void TableControl_SelectedAccessLevelItemChange(object sender, AccessLevelItemModel accessLevelItem)
        {
            this.viewModel.SelectedAccessLevelItem = accessLevelItem;
            this.scheduleAndFloorGroupButtonsPanel.Visibility = ENVisibility.Visible;
        }

        /// <summary>
        /// Door-group selection is kept in a separate view-model slot, so switching sections keeps
        /// each table's own selected row.
        /// </summary>
        private void TableDoorGroupControl_SelectedAccessLevelItemChange(object sender, AccessLevelItemModel accessLevelItem)
        {
            this.viewModel.SelectedDoorGroupAccessLevelItem = accessLevelItem;
            this.scheduleAndFloorGroupButtonsDoorGroupPanel.Visibility = ENVisibility.Visible;
        }

        /// <summary>
        /// Opens the schedule window for the selected door row, passing 0 and false when the row's
        /// door id, extended-schedule flag or schedule id are null. This handler assumes a row has
        /// been selected.
        /// </summary>
        public void AssignSchedule()
        {
            this.IsBusy = false;
            var selectedItem = this.viewModel.SelectedAccessLevelItem;
            var window = ScheduleWindowView.OpenScheduleWindow(selectedItem.DoorId ?? 0, selectedItem.AllowExtendedSchedule ?? false, selectedItem.ScheduleId ?? 0, SR.AssignSchedule);
            // Only an OK result changes the row. The new ScheduleId is the chosen schedule's Id,
            // or null when the window returns no schedule. The row is then redrawn and the button
            // states rechecked.
            if (window.NativeWindowViewModel.WindowResult == ENWindowResult.OK)
            {
                this.tableControl.IsSite = this.IsSite;
                this.viewModel.SelectedAccessLevelItem.ScheduleId = window.Schedule?.Id;
                this.tableControl.UpdateTable(this.viewModel.SelectedAccessLevelItem);
                this.viewModel.CheckButtonGroupState();
            }
        }

        /// <summary>
        /// Same flow as AssignSchedule, applied to the door-group table's selected row and the
        /// door-group button states.
        /// </summary>
        public void AssignDoorGroupSchedule()
        {
            this.IsBusy = false;
            var selectedItem = this.viewModel.SelectedDoorGroupAccessLevelItem;
            var window = ScheduleWindowView.OpenScheduleWindow(selectedItem.DoorId ?? 0, selectedItem.AllowExtendedSchedule ?? false, selectedItem.ScheduleId ?? 0, SR.AssignSchedule);
            if (window.NativeWindowViewModel.WindowResult == ENWindowResult.OK)
            {
                this.tableDoorGroupControl.IsSite = this.IsSite;
                this.viewModel.SelectedDoorGroupAccessLevelItem.ScheduleId = window.Schedule?.Id;
                this.tableDoorGroupControl.UpdateTable(this.viewModel.SelectedDoorGroupAccessLevelItem);
                this.viewModel.CheckDoorGroupButtonGroupState();
            }
        }

        /// <summary>
        /// The floor-group window lists the view model's floor groups. The row changes only on an
        /// OK result with a group actually chosen; otherwise the call does nothing.
        /// </summary>
        public void AssignFloorGroup()
        {
            var window = FloorGroupWindowView.OpenFloorGroupWindow(this.viewModel.FloorGroupList);
            if (window.NativeWindowViewModel.WindowResult == ENWindowResult.OK
                && window.SelectedFloorGroup != null)
            {
                this.viewModel.SelectedAccessLevelItem.FloorGroupId = window.SelectedFloorGroup.Id;
                this.tableControl.UpdateTable(this.viewModel.SelectedAccessLevelItem);
                this.viewModel.CheckButtonGroupState();
            }
        }

        /// <summary>
        /// Clears the schedule on the selected door row, redraws the row and rechecks the button
        /// states so the assign and unassign buttons update.
        /// </summary>
        public void UnassignScheduleButton()
        {
            this.viewModel.SelectedAccessLevelItem.ScheduleId = null;
            this.tableControl.UpdateTable(this.viewModel.SelectedAccessLevelItem);
            this.viewModel.CheckButtonGroupState();
        }

        public void UnassignDoorGroupScheduleButton()
        {
            this.viewModel.SelectedDoorGroupAccessLevelItem.ScheduleId = null;
            this.tableDoorGroupControl.UpdateTable(this.viewModel.SelectedDoorGroupAccessLevelItem);
            this.viewModel.CheckDoorGroupButtonGroupState();
        }

        /// <summary>
        /// Clears the selected door row's floor group; the floor-group buttons then update through
        /// CheckButtonGroupState.
        /// </summary>
        internal void UnassignFloorGroup()
        {
            this.viewModel.SelectedAccessLevelItem.FloorGroupId = null;
            this.tableControl.UpdateTable(this.viewModel.SelectedAccessLevelItem);
            this.viewModel.CheckButtonGroupState();
        }

        /// <summary>
        /// async void because it runs from a command. IsBusy is reset in finally whether the save
        /// succeeds, fails or is canceled.
        /// </summary>
        private async void Save()
        {
            try
            {
                this.IsBusy = true;
                // Rows are re-read from the tables here, so edits made since Created reach the
                // view model; door-group rows are added only when that section is in use.
                this.viewModel.AccessLevelItemList = this.tableControl.GetAccessLevels();
                if (viewModel.IsSaltoTabVisible)
                {
                    this.tableDoorGroupControl.GetAccessLevels()?.ForEach(x => viewModel.AccessLevelItemList.Add(x));
                }

                // On a false result the view stays open with its tracked changes intact. On
                // success tracking is cleared first, so leaving the view is not treated as
                // discarding edits.
                if (await this.viewModel.SaveAsync(this.CancellationToken))
                {
                    this.IsBusy = false;
                    this.ClearTrackingChanges();

                    this.Navigation.PopView(ENWindowResult.OK);
                }
            }
            catch (OperationCanceledException ex)
            {
                // A cancellation is reported in the detailed-error window with the exception's
                // message.
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Door-group support is on only when at least one door has an ExternalType above 0 and the
        /// operator reports Salto as configured. For example, doors with ExternalType 0 and 2 on an
        /// operator with Salto configured give true.
        /// </summary>
        public void CheckSaltoConfiguration(List<DoorFieldModel> doorlist)
        {
            viewModel.IsSaltoTabVisible = doorlist.Any(x => x.ExternalType > 0) && ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured;
            if (!viewModel.IsSaltoTabVisible)
            {
                // Falls back to the door section when door groups are off. At construction the
                // door section is already current, so this click returns at once unless the user
                // has switched sections.
                this.DoorSectionButton.DoClick();
            }
        }


        /// <summary>
        /// Builds the widget tree: the header holds Save/Cancel and the naming control.
        /// contentPanel holds the site label and an inner panel with the collapsed left menu and a
        /// right panel that hosts one section at a time.
        /// </summary>
        private void InitializeComponents()
        {
            #region Header Component
            this.headerStackPanel = new NStackPanel();

            this.contentPanel = new NDockPanel()
            {
                UserClass = "ConfigurationScheduleEditMainContent",
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            this.contentInnerPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FitMode = ENStackFitMode.Required,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 10.0
            };

            this.contentInnerLeftPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                Width = 200,
                Margins = new NMargins(0, 45, 0, 0),
                UserClass = "TabularMenuContainer",
                Visibility = ENVisibility.Collapsed
            };

            this.contentInner2LeftPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                Padding = new NMargins(20, 45, 20, 10),
                UserClass = "TabularMenuContainer",
                BackgroundFill = new NColorFill(NColor.LightGray)
            };

            this.contentInnerRightPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight };

            this.saveCancelButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditHeaderContent",
            };

            // The OK button is labelled Save; its Enabled state is later bound to SaveEnabled and
            // its click is wired to Save.
            this.okCancel = new COkCancel(SR.Save);
            this.saveCancelButtonsPanel.Add(this.okCancel);

            this.namingControl = this.CreateControl(() => new NamingControl(ComponentType.Group, ENHVDirection.TopToBottom, string.Empty));
            this.namingControl.ShowTitle = false;
            this.namingControl.GetWidget().AddUserClass("Dark");
            this.namingControl.GetWidget().Padding = new NMargins(15);
            this.namingControl.NamingHorizontalPlacement = ENHorizontalPlacement.Left;
            this.namingControl.NamingHorizontalSpacing = 60;

            this.siteNameLabel = new CH1Label(this.parent.Description) { UserClass = "Separator" };


            // Starts Hidden and becomes visible on the first door-table selection.
            this.scheduleAndFloorGroupButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Visibility = ENVisibility.Hidden,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.doorHeaderButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.headerButtonsPanel = new NDockPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
            };

            // The section header buttons dock on the left, and the assign panel takes the top area
            // that remains.
            headerButtonsPanel.Add(doorHeaderButtonsPanel, ENDockArea.Left);
            headerButtonsPanel.Add(scheduleAndFloorGroupButtonsPanel, ENDockArea.Top);

            DoorHeaderSectionButton = new CImageButton(CResources.Image_Various_stop_normal_png, SR.Door)
            {
                Margins = new NMargins(5, 0, 0, 0),
                InverseImage = CResources.Image_Various_stop_inverse_png
            };

            DoorGroupHeaderSectionButton = new CImageSecondaryButton(CResources.Image_Various_sort_normal_png, SR.DoorGroupSalto)
            {
                InverseImage = CResources.Image_Various_sort_inverse_png
            };

            doorHeaderButtonsPanel.Add(DoorHeaderSectionButton);
            doorHeaderButtonsPanel.Add(DoorGroupHeaderSectionButton);

            this.scheduleAndFloorGroupPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.schedulePanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.scheduleLabel = new CH5Label(SR.Schedule);

            this.assignScheduleButton = new CImageButton(CResources.Image_Various_assign_normal_png, SR.Assign)
            {
                InverseImage = CResources.Image_Various_assign_inverse_png
            };

            this.unassignScheduleButton = new CImageSecondaryButton(CResources.Image_Various_unassign_normal_png, SR.Unassign)
            {
                InverseImage = CResources.Image_Various_unassign_inverse_png
            };

            this.schedulePanel.Add(this.scheduleLabel);
            this.schedulePanel.Add(this.assignScheduleButton);
            this.schedulePanel.Add(this.unassignScheduleButton);

            this.floorGroupPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.floorGroupLabel = new CH5Label(SR.FloorGroup);

            this.assignFloorGroupButton = new CImageButton(CResources.Image_Various_assign_normal_png, SR.Assign)
            {
                InverseImage = CResources.Image_Various_assign_inverse_png
            };

            this.unassignFloorGroupButton = new CImageSecondaryButton(CResources.Image_Various_unassign_normal_png, SR.Unassign)
            {
                InverseImage = CResources.Image_Various_unassign_inverse_png
            };

            this.floorGroupPanel.Add(this.floorGroupLabel);
            this.floorGroupPanel.Add(this.assignFloorGroupButton);
            this.floorGroupPanel.Add(this.unassignFloorGroupButton);

            this.scheduleAndFloorGroupPanel.Add(this.schedulePanel);
            this.scheduleAndFloorGroupPanel.Add(this.floorGroupPanel);

            this.scheduleAndFloorGroupButtonsPanel.Add(this.scheduleAndFloorGroupPanel);

            // false selects the door form of the table; the same flag is true for
            // tableDoorGroupControl.
            this.tableControl = this.CreateControl<AccessLevelTableControl>(() => new AccessLevelTableControl(ENSelectionMode.Single,false));
            this.tableControl.SelectedAccessLevelItemChange += TableControl_SelectedAccessLevelItemChange;

            this.headerStackPanel.Add(saveCancelButtonsPanel);
            this.headerStackPanel.Add(namingControl);
            this.assignButtonPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 10
            };
            this.assignButtonPanel.Add(headerButtonsPanel);
            this.assignButtonPanel.Add(tableControl);
            contentPanel.Add(siteNameLabel);

            // Must run before the following lines, which use DoorSectionButton,
            // DoorsGroupGroupHeaderSectionButton, tableDoorGroupControl and the door-group panels,
            // all of which are created there.
            InitializeDoorGroupSection();

            // Door section is shown first. Only assignButtonPanel is added to the right panel; the
            // door-group panel is swapped in by DoorGroupSectionButton_Click.
            this.contentInnerRightPanel.Add(assignButtonPanel);
            this.currentSelectedButton = DoorSectionButton;
            this.currentSelectedContent = assignButtonPanel;
            DoorSectionButton.AddUserClass("Active");
            DoorHeaderSectionButton.AddUserClass("Active");
            // The door-group section's own Door Group header button is marked Active at creation,
            // so when that section is first shown its own tab already appears selected.
            DoorsGroupGroupHeaderSectionButton.AddUserClass("Active");

            contentInnerPanel.Add(contentInnerLeftPanel);
            contentInnerPanel.Add(contentInnerRightPanel);
            contentPanel.Add(contentInnerPanel);

            // Caps each table at its parent's height minus the height of the parent's child at
            // index 0, which is the header buttons panel added first, minus 10 more, so the header
            // and table together fit their panel.
            this.tableControl.GetWidget().SetFx("MaxHeight", "$Parent.Height - $Parent.0.Height - 10");
            this.tableDoorGroupControl.GetWidget().SetFx("MaxHeight", "$Parent.Height - $Parent.0.Height - 10");
            this.assignButtonPanel.SetFx("PreferredHeight", "$Parent.Height");
            this.headerButtonsPanel.SetFx("PreferredWidth", "$Parent.Width");
            this.headerdoorsGroupButtonsPanel.SetFx("PreferredWidth", "$Parent.Width");
            this.assignButtonDoorGroupPanel.SetFx("PreferredHeight", "$Parent.Height");
            this.contentInnerLeftPanel.SetFx("PreferredHeight", "$Parent.Height");
            this.contentInner2LeftPanel.SetFx("PreferredHeight", "$Parent.Height");
            this.contentInnerRightPanel.SetFx("PreferredHeight", "$Parent.Height");
            this.contentInnerPanel.SetFx("PreferredHeight", "$Parent.Height");
            // The main panel's height is its grandparent's height less the horizontal scroll bar
            // of its parent.
            this.contentPanel.SetFx("PreferredHeight", "$Parent.$Parent.Height - $Parent.HScrollBar.Height");
            #endregion

        }


        /// <summary>
        /// Builds the door-group section, which mirrors the door section without a floor-group
        /// panel. It also creates the side section buttons and wires all six section buttons, so
        /// that each Door button calls DoorSectionButton_Click and each Door Group button calls
        /// DoorGroupSectionButton_Click.
        /// </summary>
        void InitializeDoorGroupSection()
        {
            headerdoorsGroupButtonsPanel = new NDockPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
            };

            this.doorsGroupHeaderButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.scheduleAndFloorGroupButtonsDoorGroupPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Visibility = ENVisibility.Hidden,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            headerdoorsGroupButtonsPanel.Add(doorsGroupHeaderButtonsPanel, ENDockArea.Left);
            headerdoorsGroupButtonsPanel.Add(scheduleAndFloorGroupButtonsDoorGroupPanel, ENDockArea.Top);

            DoorsGroupHeaderSectionButton = new CImageSecondaryButton(CResources.Image_Various_stop_normal_png, SR.Door)
            {
                Margins = new NMargins(10, 0, 0, 0),
                InverseImage = CResources.Image_Various_stop_inverse_png
            };

            DoorsGroupGroupHeaderSectionButton = new CImageButton(CResources.Image_Various_sort_normal_png, SR.DoorGroupSalto)
            {
                InverseImage = CResources.Image_Various_sort_inverse_png
            };

            doorsGroupHeaderButtonsPanel.Add(DoorsGroupHeaderSectionButton);
            doorsGroupHeaderButtonsPanel.Add(DoorsGroupGroupHeaderSectionButton);

            this.scheduleAndFloorGroupDoorGroupPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.scheduleDoorGroupPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            this.scheduleDoorGroupLabel = new CH5Label(SR.Schedule);

            this.assignScheduleDoorGroupButton = new CImageButton(CResources.Image_Various_assign_normal_png, SR.Assign)
            {
                InverseImage = CResources.Image_Various_assign_inverse_png
            };

            this.unassignScheduleDoorGroupButton = new CImageSecondaryButton(CResources.Image_Various_unassign_normal_png, SR.Unassign)
            {
                InverseImage = CResources.Image_Various_unassign_inverse_png
            };

            this.scheduleDoorGroupPanel.Add(this.scheduleDoorGroupLabel);
            this.scheduleDoorGroupPanel.Add(this.assignScheduleDoorGroupButton);
            this.scheduleDoorGroupPanel.Add(this.unassignScheduleDoorGroupButton);

            this.scheduleAndFloorGroupDoorGroupPanel.Add(this.scheduleDoorGroupPanel);

            this.scheduleAndFloorGroupButtonsDoorGroupPanel.Add(this.scheduleAndFloorGroupDoorGroupPanel);

            this.tableDoorGroupControl = this.CreateControl<AccessLevelTableControl>(() => new AccessLevelTableControl(ENSelectionMode.Single, true));
            this.tableDoorGroupControl.SelectedAccessLevelItemChange += TableDoorGroupControl_SelectedAccessLevelItemChange;

            this.assignButtonDoorGroupPanel = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 10
            };
            this.assignButtonDoorGroupPanel.Add(headerdoorsGroupButtonsPanel);
            this.assignButtonDoorGroupPanel.Add(tableDoorGroupControl);
            // The assignment inside each Add both stores the new button in its property and adds
            // it to the left menu.
            Func<string, CSectionButton> createSectionButton = title => new CSectionButton(title);
            contentInner2LeftPanel.Add(DoorSectionButton = createSectionButton(SR.Door));
            contentInner2LeftPanel.Add(DoorGroupSectionButton = createSectionButton(SR.DoorGroupSalto));

            this.contentInnerLeftPanel.Add(contentInner2LeftPanel);

            this.DoorSectionButton.Click += DoorSectionButton_Click;
            this.DoorGroupSectionButton.Click += DoorGroupSectionButton_Click;
            this.DoorHeaderSectionButton.Click += DoorSectionButton_Click;
            this.DoorGroupHeaderSectionButton.Click += DoorGroupSectionButton_Click;
            this.DoorsGroupHeaderSectionButton.Click += DoorSectionButton_Click;
            this.DoorsGroupGroupHeaderSectionButton.Click += DoorGroupSectionButton_Click;
        }


        /// <summary>
        /// Switches the right panel to the door table. It clears the selected and Active classes
        /// from all door-group buttons that can hold Active, swaps the hosted panel, then marks
        /// both Door buttons Active. Nothing changes if the door section is already current.
        /// </summary>
        private void DoorSectionButton_Click(NEventArgs arg)
        {
            if (this.currentSelectedButton == DoorSectionButton)
            {
                return;
            }

            DoorGroupSectionButton.RemoveUserClass("selected");
            DoorGroupSectionButton.RemoveUserClass("Active");
            DoorGroupSectionButton.InvalidateDisplay();

            DoorGroupHeaderSectionButton.RemoveUserClass("selected");
            DoorGroupHeaderSectionButton.RemoveUserClass("Active");
            DoorGroupHeaderSectionButton.InvalidateDisplay();

            DoorsGroupGroupHeaderSectionButton.RemoveUserClass("selected");
            DoorsGroupGroupHeaderSectionButton.RemoveUserClass("Active");
            DoorsGroupGroupHeaderSectionButton.InvalidateDisplay();


            // The current panel is removed before currentSelectedContent is reassigned, since that
            // field is what names the panel to remove.
            this.contentInnerRightPanel.RemoveChild(currentSelectedContent);
            this.currentSelectedButton = DoorSectionButton;
            this.currentSelectedContent = assignButtonPanel;

            DoorSectionButton.AddUserClass("Active");
            DoorHeaderSectionButton.AddUserClass("Active");
            this.contentInnerRightPanel.Add(currentSelectedContent);

            // A previously selected door row is redrawn and its button states rechecked, so the
            // assign buttons match that row again after the switch.
            if (viewModel.SelectedAccessLevelItem != null)
            {
                this.tableControl.IsSite = this.IsSite;
                this.tableControl.UpdateTable(viewModel.SelectedAccessLevelItem);
                this.viewModel.CheckButtonGroupState();
            }
        }

        /// <summary>
        /// Mirror of DoorSectionButton_Click for the door-group table: it clears the door buttons'
        /// classes, swaps in assignButtonDoorGroupPanel and marks both Door Group buttons Active.
        /// </summary>
        private void DoorGroupSectionButton_Click(NEventArgs arg)
        {
            if (this.currentSelectedButton == DoorGroupSectionButton)
            {
                return;
            }

            DoorSectionButton.RemoveUserClass("selected");
            DoorSectionButton.RemoveUserClass("Active");
            DoorSectionButton.InvalidateDisplay();

            DoorHeaderSectionButton.RemoveUserClass("selected");
            DoorHeaderSectionButton.RemoveUserClass("Active");
            DoorHeaderSectionButton.InvalidateDisplay();

            this.contentInnerRightPanel.RemoveChild(currentSelectedContent);
            this.currentSelectedButton = DoorGroupSectionButton;
            this.currentSelectedContent = assignButtonDoorGroupPanel;
            DoorGroupSectionButton.AddUserClass("Active");
            DoorsGroupGroupHeaderSectionButton.AddUserClass("Active");
            this.contentInnerRightPanel.Add(currentSelectedContent);

            // Restores the door-group row chosen before the switch, using the door-group
            // button-state check rather than the door one.
            if (viewModel.SelectedDoorGroupAccessLevelItem != null)
            {
                this.tableDoorGroupControl.IsSite = this.IsSite;
                this.tableDoorGroupControl.UpdateTable(viewModel.SelectedDoorGroupAccessLevelItem);
                this.viewModel.CheckDoorGroupButtonGroupState();
            }
        }

        /// <summary>
        /// The parent record the access level belongs to. It is assigned in both constructors
        /// before the widgets are built, and the door and door-group loaders read it.
        /// </summary>
        DataRootModel parent;
    }
}
