/*
 * Builds the schedule configuration tab: a site combo box and a filterable schedule list on the
 * left, a button strip on top, and the selected schedule's table or a placeholder in the center.
 * Created loads the view model's data, fills the combo box and picks a default site. Changing the
 * site reloads the schedule list. Changing the list selection loads that schedule's table. The
 * button and visibility states live in the view model and reach the widgets through one-way
 * bindings, and the add, edit, duplicate and delete actions push an edit view or call the view
 * model. Resume reloads the list after an edit view closes with OK.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Schedule
{
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using System;
    using System.Linq;
    using System.Threading;
    using Configuration.Schedule;
    using Configuration.Schedule.Edit;
    using Resources;
    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
    using Renvenor.Entrapass.Web.UI.Analytics;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.ScheduleControl;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Tabs;

    public class ScheduleMainView : TabViewBase
    {
        /// <summary>
        /// One view model serves the whole view. The bindings, commands and event handlers all read
        /// and write its visibility flags, enabled flags, selected site and selected schedule.
        /// </summary>
        private ScheduleMainViewModel viewModel;

        private NStackPanel leftTopPanel;
        private NStackPanel contentStackPanel;
        private NDockPanel leftPanel;

        private NDockPanel rightPanel;
        private NStackPanel rightContentPanel;
        private NStackPanel rightContentPlaceholderPanel;

        private NStackPanel buttonStripStackPanel;
        private CImageSecondaryButton addButton;
        private CImageSecondaryButton editButton;
        private CImageSecondaryButton duplicateButton;
        private CImageSecondaryButton deleteButton;
        private CComboBox sitesComboBox;

        private NStackPanel topTextPanel;
        private CH1Label placeHolderTextLabel;
        private ScheduleFilterControl scheduleFilterControl;
        private CH1Label scheduleLabel;
        private CH4Label scheduleExtendedLabel;

        private NStackPanel scheduleTablePanel;
        private ScheduleTableControl scheduleTableControl;
        private NLabel noScheduleLabel;
        private NLabel selectAddContinueLabel;
        private NStackPanel noSchedulePanel;

        /// <summary>
        /// The component fields must exist before the bindings and commands are wired, because
        /// those calls read them. The event handlers are attached here in the constructor, before
        /// Created fills the combo box and sets its index.
        /// </summary>
        public ScheduleMainView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Schedule))
        {
            IsScrollable = true;
            viewModel = new ScheduleMainViewModel();
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            Help = GetHelpFilePath.SchedulesView;
            sitesComboBox.SelectedIndexChanged += SitesComboBox_SelectedIndexChanged;
            scheduleFilterControl.SelectionChanged += ScheduleFilterControl_SelectionChanged;
            scheduleFilterControl.SelectionDoubleClick += ScheduleFilterControl_SelectionDoubleClick;
        }

        /// <summary>
        /// Gets the sites combo box
        /// </summary>
        public CComboBox SitesComboBox => sitesComboBox;

        /// <summary>
        /// The method is async void, so callers cannot await it. A cancelled load is swallowed and
        /// only clears the busy flag. The combo box is filled only after LoadDataAsync completes,
        /// because FillSitesComboBox reads viewModel.Sites and EnhanceSchedule.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            try
            {
                IsBusy = true;
                await viewModel.LoadDataAsync(CancellationToken);
                FillSitesComboBox();
                SetDefaultSiteComboBoxItem();
            }
            catch (OperationCanceledException)
            {
            }

            IsBusy = false;
        }

        /// <inheritdoc />
        public override NWidget GetTopWidget()
        {
            return buttonStripStackPanel;
        }

        /// <inheritdoc />
        public override NWidget GetCenterWidget()
        {
            return contentStackPanel;
        }

        /// <inheritdoc />
        public override NWidget GetLeftSideBarWidget()
        {
            return leftPanel;
        }

        /// <summary>
        /// Fill the sites combo box
        /// </summary>
        private void FillSitesComboBox()
        {
            // With EnhanceSchedule each site becomes one item, in the order of viewModel.Sites.
            // The item's Tag holds the DataRootModel that the selection handler reads back.
            if (viewModel.EnhanceSchedule)
            {
                //Operator authorized site combo box
                foreach (var rootModel in viewModel.Sites)
                {
                    var comboItem = new NComboBoxItem { Content = new NLabel(rootModel.Description), Tag = rootModel };
                    sitesComboBox.Items.Add(comboItem);
                }
            }

            //System combo box
            var systemRootModel = new DataRootModel { Id = 0, Description = SR.System };
            // The System entry has Id 0 and is always added last, after any site items.
            var comboBoxItem = new NComboBoxItem { Content = new NLabel(systemRootModel.Description), Tag = systemRootModel };
            sitesComboBox.Items.Add(comboBoxItem);
            // The System model is also appended to viewModel.Sites. When EnhanceSchedule is true,
            // list position i then matches combo item i.
            var sitesAndSystem = viewModel.Sites.ToList();
            sitesAndSystem.Add(systemRootModel);
            viewModel.Sites = sitesAndSystem;

            // A count of two means one site plus System. For example, with Sites [A] the items are
            // [A, System], so index 1 selects System, which becomes SelectedSite and enables Add.
            // Any other count leaves the combo box with no selection.
            if (sitesComboBox.Items.Count == 2)
            {
                sitesComboBox.SelectedIndex = 1;
                viewModel.SelectedSite = sitesComboBox.SelectedItem?.Tag as DataRootModel;
                viewModel.AddEnabled = true;
            }
            else
            {
                sitesComboBox.SelectedIndex = -1;
            }

            // The schedule content stays hidden until a schedule is chosen in the list.
            viewModel.ContentVisibility = ENVisibility.Collapsed;
        }

        /// <summary>
        /// Make default the selected site into sites combo box
        /// </summary>
        private void SetDefaultSiteComboBoxItem()
        {
            //From the view model get default site selection
            var index = viewModel.Sites.ToList().FindIndex(q => q.Id == viewModel.OperatorSpaceDefaultSiteSelection) + 1;
            //If the operator has only 1 site + System
            if (sitesComboBox.Items.Count == 2)
            {
                sitesComboBox.SelectedIndex = 1;
            }
            //This is the case of a new operator always selects the system
            else if (index != -1)
            {
                sitesComboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Load the list box
        /// </summary>
        private async void SitesComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // Both busy flags are cleared in the finally block, so a cancelled or completed load
            // never leaves the panels busy.
            IsLeftBusy = true;
            IsCenterBusy = true;

            try
            {
                // Cancel(true) runs only when the current token can be cancelled and isn't
                // already. It runs before the awaits below pass CancellationToken to the Salto
                // check and the list load.
                if (CancellationToken.CanBeCanceled)
                {
                    if (!CancellationToken.IsCancellationRequested)
                    {
                        Cancel(true);
                    }
                }

                // SelectedIndex -1 means the combo box was cleared, so the view falls back to its
                // placeholder state through EmptySelection.
                if (((NComboBox)arg.CurrentTargetNode).SelectedIndex != -1)
                {
                    viewModel.FilterVisibility = ENVisibility.Visible;
                    viewModel.SelectedSite = sitesComboBox.SelectedItem.Tag as DataRootModel;

                    // Without a site the filter owner and the stored default site both get -1, the
                    // same value EmptySelection stores.
                    scheduleFilterControl.OwnerId = viewModel.SelectedSite?.Id ?? -1;
                    viewModel.OperatorSpaceDefaultSiteSelection = viewModel.SelectedSite?.Id ?? -1;

                    // IsSaltoSite must be known before the list loads, because the extended label
                    // and the edit views read it later.
                    await viewModel.CheckIsSaltoSite(CancellationToken);

                    await scheduleFilterControl.LoadListBoxAsync(CancellationToken);

                    viewModel.AddEnabled = true;
                    viewModel.PlaceHolderVisibility = ENVisibility.Collapsed;
                }
                else
                {
                    EmptySelection();
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                IsCenterBusy = false;
                IsLeftBusy = false;
            }
        }

        /// <summary>
        /// Puts the view back in its state before a site is chosen. The placeholder shows, the
        /// filter, content and no-schedule panels are hidden, every button is disabled, and the
        /// stored default site and schedule are reset to -1.
        /// </summary>
        public void EmptySelection()
        {
            viewModel.SelectedSite = null;
            viewModel.FilterVisibility = ENVisibility.Collapsed;
            viewModel.ContentVisibility = ENVisibility.Collapsed;
            viewModel.PlaceHolderVisibility = ENVisibility.Visible;
            viewModel.NoScheduleVisibility = ENVisibility.Collapsed;
            viewModel.AddEnabled = false;
            viewModel.EditEnabled = false;
            viewModel.DuplicateEnabled = false;
            viewModel.DeleteEnabled = false;
            viewModel.OperatorSpaceDefaultSiteSelection = -1;
            viewModel.OperatorSpaceDefaultScheduleSelection = -1;
            IsCenterBusy = false;
        }

        /// <summary>
        /// Selection changed from schedule list box
        /// </summary>
        private async void ScheduleFilterControl_SelectionChanged(object sender, NSelectEventArgs<NListBoxItem> e)
        {
            // The finally block below also runs on the early return for OperatorDisabledException,
            // so the center busy flag is always cleared.
            IsCenterBusy = true;
            try
            {
                try
                {
                    // Unlike the site handler, this only checks CanBeCanceled before calling
                    // Cancel(true). An OperatorDisabledException from that call ends the handler
                    // before any table load.
                    if (CancellationToken.CanBeCanceled)
                    {
                        Cancel(true);
                    }
                }
                catch (OperatorDisabledException)
                {
                    return;
                }

                // A null event argument or an item without a Tag takes the else branch and shows
                // the no-schedule panel.
                if (e?.Item.Tag != null)
                {
                    var scheduleFieldModel = (ScheduleFieldModel)e.Item.Tag;

                    // The table control loads the schedule by id and exposes the loaded model as
                    // Schedule, which becomes SelectedSchedule.
                    await scheduleTableControl.LoadTable(scheduleFieldModel.Id, CancellationToken);

                    viewModel.SelectedSchedule = scheduleTableControl.Schedule;
                    scheduleLabel.Text = ((NLabel)e.Item.Content).Text;
                    viewModel.EditEnabled = true;
                    viewModel.DuplicateEnabled = true;

                    // Delete is enabled only when AllValid is exactly false. A true value, or a
                    // null schedule that makes the comparison false, leaves Delete disabled.
                    viewModel.DeleteEnabled = viewModel.SelectedSchedule?.AllValid == false
                        ? true
                        : false;

                    viewModel.ContentVisibility = ENVisibility.Visible;
                    viewModel.NoScheduleVisibility = ENVisibility.Collapsed;
                    // The extended label shows only for a loaded schedule whose Extended is true.
                    // Its text depends on the IsSaltoSite value set by the site handler.
                    if (viewModel.SelectedSchedule != null && viewModel.SelectedSchedule.Extended == true)
                    {
                        viewModel.ScheduleExtendedVisibility = ENVisibility.Visible;
                        scheduleExtendedLabel.Text = viewModel.IsSaltoSite
                            ? SR.SaltoExtendedSchedule
                            : SR.Extended;
                    }
                    else
                    {
                        viewModel.ScheduleExtendedVisibility = ENVisibility.Collapsed;
                    }
                }
                else
                {
                    viewModel.EditEnabled = false;
                    viewModel.DuplicateEnabled = false;
                    viewModel.DeleteEnabled = false;
                    viewModel.ContentVisibility = ENVisibility.Collapsed;
                    viewModel.NoScheduleVisibility = ENVisibility.Visible;
                }

                // This remembers the last shown schedule id as the operator's default. It also
                // runs after the else branch, where SelectedSchedule still holds the previously
                // loaded schedule.
                if (viewModel.SelectedSchedule != null && viewModel.SelectedSchedule.Id !=
                    viewModel.OperatorSpaceDefaultScheduleSelection)
                {
                    viewModel.OperatorSpaceDefaultScheduleSelection = viewModel.SelectedSchedule.Id;
                }
            }
            catch (ComponentDoesNotExistException)
            {
                // When the schedule no longer exists, the modal is shown, the selection is cleared
                // and the list is reloaded, so the stale entry stops being offered.
                ApplicationContext.Current.WindowManager.ShowComponentDoesNotExistModal();
                viewModel.SelectedSchedule = null;
                scheduleFilterControl.SelectedScheduleId = null;
                ResetScheduleSelection();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                IsCenterBusy = false;
            }
        }

        /// <summary>
        /// Bind the view model to the UI
        /// </summary>
        private void InitializeBindings()
        {
            // All bindings are one-way, from view model properties to widget Visibility or
            // Enabled. Setting a view model flag is the way to change these widgets.
            this.Binding(viewModel, m => m.FilterVisibility)
                .On(scheduleFilterControl.GetWidget(), p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.ContentVisibility)
                .On(rightContentPanel, p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.PlaceHolderVisibility)
                .On(placeHolderTextLabel, p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.NoScheduleVisibility)
                .On(noSchedulePanel, p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.SelectAddContinueVisibility)
                .On(selectAddContinueLabel, p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.NoScheduleVisibility)
                .On(noSchedulePanel, p => p.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.ScheduleExtendedVisibility)
                .On(scheduleExtendedLabel, l => l.Visibility)
                .OneWay();

            this.Binding(viewModel, m => m.AddEnabled)
                .On(addButton, b => b.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.EditEnabled)
                .On(editButton, b => b.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.DeleteEnabled)
                .On(deleteButton, b => b.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.DuplicateEnabled)
                .On(duplicateButton, b => b.Enabled)
                .OneWay();
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            // Each command wraps a local method. The boolean passed to ClickOn is true for Add,
            // Edit and Duplicate and false for Delete.
            this.Command(viewModel, m => () => AddSchedule()).ClickOn(addButton, true);
            this.Command(viewModel, m => () => EditSchedule()).ClickOn(editButton, true);
            this.Command(viewModel, m => () => DuplicateSchedule()).ClickOn(duplicateButton, true);
            this.Command(viewModel, m => () => DeleteSchedule()).ClickOn(deleteButton, false);
        }

        /// <summary>
        /// Add schedule
        /// </summary>
        private void AddSchedule()
        {
            // SelectedSite may be the System entry with Id 0, which FillSitesComboBox builds.
            Navigation.PushView(() => new ScheduleEditView(viewModel.SelectedSite, viewModel.IsSaltoSite));
        }

        /// <summary>
        /// Edit schedule
        /// </summary>
        private void EditSchedule()
        {
            // Passes the schedule loaded by the last completed selection change, not a value read
            // from the list.
            Navigation.PushView(() => new ScheduleEditView(viewModel.SelectedSite, viewModel.SelectedSchedule, viewModel.IsSaltoSite));
        }

        /// <summary>
        /// Duplicate schedule
        /// </summary>
        private void DuplicateSchedule()
        {
            // The same arguments as EditSchedule plus an extra true argument.
            Navigation.PushView(() => new ScheduleEditView(viewModel.SelectedSite, viewModel.SelectedSchedule, true, viewModel.IsSaltoSite));
        }

        /// <summary>
        /// Delete schedule
        /// </summary>
        private async void DeleteSchedule()
        {
            // The selection is reset and the list reloaded only when the view model reports a
            // successful delete. A false result leaves the view unchanged.
            if (await viewModel.DeleteSchedule(CancellationToken))
            {
                IsBusy = true;
                scheduleFilterControl.SelectedScheduleId = null;
                // ResetScheduleSelection does not await the reload, so IsBusy goes back to false
                // as soon as the reload has started.
                ResetScheduleSelection();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Delete schedule helper function
        /// </summary>
        private void ResetScheduleSelection()
        {
            // The task is discarded, so this method returns before the list finishes loading, and
            // an exception from the load is not observed here.
            _ = scheduleFilterControl.LoadListBoxAsync(CancellationToken);
        }

        /// <summary>
        /// Edit view with schedule
        /// </summary>
        private void ScheduleFilterControl_SelectionDoubleClick(object sender, NSelectEventArgs<NListBoxItem> e)
        {
            // Opens whatever SelectedSchedule holds. That value is the schedule from the most
            // recent completed SelectionChanged, not one read from the double-clicked item.
            Navigation.PushView(() => new ScheduleEditView(viewModel.SelectedSite, viewModel.SelectedSchedule, viewModel.IsSaltoSite));
        }

        /// <inheritdoc />
        public override void Resume(ENWindowResult windowResult, object data)
        {
            // base.Resume runs only for an OK result. After clearing the search text, the list
            // reload starts and SelectedScheduleId is assigned without waiting for it.
            if (windowResult == ENWindowResult.OK)
            {
                base.Resume(windowResult, data);
                scheduleFilterControl.ResetSearchField();
                ResetScheduleSelection();

                if (data != null)
                {
                    // A non-null data value must be a boxed int, or the unboxing cast throws. Ids
                    // of zero or below leave SelectedScheduleId unchanged.
                    var id = (int)data;
                    if (id > 0)
                    {
                        scheduleFilterControl.SelectedScheduleId = id;
                    }
                }
                else
                {
                    // Without returned data, the previously selected schedule's id is reselected,
                    // or null when there was none.
                    scheduleFilterControl.SelectedScheduleId = viewModel.SelectedSchedule?.Id;
                }
            }
            else if (windowResult == ENWindowResult.Cancel)
            {
                // On cancel, a returned ScheduleModel has its Intervals replaced by a new list
                // without the intervals whose state is Deleted.
                if (data is ScheduleModel scheduleModel)
                {
                    scheduleModel.Intervals = scheduleModel.Intervals
                        .Where(i => i.State != Renvenor.Entrapass.SmartService.Client.Business.Models.DataComponentState.Deleted).ToList();
                }
            }
        }

        /// <summary>
        /// Initialize the view
        /// </summary>
        private void InitializeComponents()
        {
            // FillMode Last gives the remaining height to the last child, rightPanel.
            contentStackPanel = new NStackPanel() { FillMode = ENStackFillMode.Last };
            contentStackPanel.UserClass = "ConfigurationScheduleMainContent";
            // Min width tracks the grandparent's preferred width minus 2. Min height also
            // subtracts the parent's horizontal scroll bar height, so the content fits inside the
            // scrollable area.
            contentStackPanel.SetFx(NBoxElement.MinWidthProperty, "$Parent.$Parent.PreferredWidth - 2");
            contentStackPanel.SetFx(NBoxElement.MinHeightProperty, "$Parent.$Parent.PreferredHeight - 2 - $Parent.HScrollBar.Height");
            
            // Top horizontal line
            leftTopPanel = new NStackPanel();
            leftTopPanel.UserClass = "SideTopBar";
            
            // Left part panel
            leftPanel = new NDockPanel();
            leftPanel.VerticalSpacing = 15;
            leftPanel.UserClass = "AutoCompleteSideBar";

            // Sites
            sitesComboBox = new CComboBox()
            {
                Hint = SR.SelectComponentEllipsis
            };
            leftTopPanel.Add(sitesComboBox);

            // Schedules list
            scheduleFilterControl = CreateControl(() => new ScheduleFilterControl(viewModel.OperatorSpaceDefaultScheduleSelection, ThemeColors.LightestGrey));

            // The combo box strip docks at the top of the sidebar, and the schedule list takes the
            // remaining center area.
            leftPanel.Add(leftTopPanel, ENDockArea.Top);
            leftPanel.Add(scheduleFilterControl, ENDockArea.Center);

            // Right part panel
            rightPanel = new NDockPanel();
            rightPanel.UserClass = "ConfigurationScheduleMainRightContent";

            // Buttons strip
            buttonStripStackPanel = new NStackPanel();
            buttonStripStackPanel.Direction = ENHVDirection.LeftToRight;
            buttonStripStackPanel.UserClass = "ConfigurationScheduleMainRightContentStack";

            // The four buttons have empty captions and are created by action type. They are added
            // to the strip in the order Add, Edit, Duplicate, Delete.
            addButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Add, "");
            editButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Edit, "");
            duplicateButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Duplicate, "");
            deleteButton = CImageButton.CreateButton<CImageSecondaryButton>(ButtonActionType.Delete, "");

            buttonStripStackPanel.Add(addButton);
            buttonStripStackPanel.Add(editButton);
            buttonStripStackPanel.Add(duplicateButton);
            buttonStripStackPanel.Add(deleteButton);

            // Place holder label
            placeHolderTextLabel = new CH1Label(SR.PleaseClickSelectComponentFromTheDropDownList)
            {
                UserClass = "Italic",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            // Content
            rightContentPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Last,
                UserClass = "ConfigurationScheduleMainComponentsVerticalSpacing10"
            };

            // Schedule label
            scheduleLabel = new CH1Label() { UserClass = "Separator" };

            // The extended label starts collapsed. Its visibility and text are then set by the
            // selection handler through ScheduleExtendedVisibility.
            scheduleExtendedLabel = new CH4Label(SR.Extended) { Visibility = ENVisibility.Collapsed };

            scheduleTablePanel = new NStackPanel() { UserClass = "ConfigurationScheduleEditComponentsHorizontalPlacementLeft" };
            // The table panel's preferred height is 100 below its parent's minimum height, leaving
            // room for the labels above it.
            scheduleTablePanel.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.MinHeight - 100");

            scheduleTableControl = CreateControl(() => new ScheduleTableControl());
            scheduleTablePanel.Add(scheduleTableControl);
            scheduleTablePanel.HorizontalPlacement = ENHorizontalPlacement.Center;

            rightContentPanel.Add(scheduleLabel);
            rightContentPanel.Add(scheduleExtendedLabel);
            rightContentPanel.Add(scheduleTablePanel);

            noScheduleLabel = new NLabel(SR.ThereAreNoSchedules)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont", 
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            selectAddContinueLabel = new NLabel(SR.SelectAddContinue)
            {
                UserClass = "ConfigurationSchedulePlaceholderItalicFont",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            noSchedulePanel = new NStackPanel() { VerticalPlacement = ENVerticalPlacement.Center };
            noSchedulePanel.Add(noScheduleLabel);
            noSchedulePanel.Add(selectAddContinueLabel);

            // All three children dock in the center. The visibility bindings for
            // ContentVisibility, PlaceHolderVisibility and NoScheduleVisibility decide which of
            // them is shown.
            rightPanel.Add(rightContentPanel, ENDockArea.Center);
            rightPanel.Add(placeHolderTextLabel, ENDockArea.Center);
            rightPanel.Add(noSchedulePanel, ENDockArea.Center);

            contentStackPanel.Add(rightPanel);
        }
    }
}
