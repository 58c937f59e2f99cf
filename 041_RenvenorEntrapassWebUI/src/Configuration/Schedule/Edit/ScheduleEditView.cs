/*
 * Builds the tab that adds, edits or duplicates a schedule within a site. Each constructor picks
 * the mode by creating a ScheduleEditViewModel with its own save right, then builds the widgets,
 * binds them to the view model and wires the commands. Created runs later: it hands the schedule
 * to the interval table and starts change tracking on the schedule and on the table's interval
 * collection. Save runs asynchronously and pops the view with the schedule id on success, while
 * cancel pops it with the schedule object itself.
 */
using System;
using System.Linq.Expressions;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.Schedule.EditControls;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Schedule.Edit
{
    public class ScheduleEditView : TabViewBase
    {
        #region Private members

        //Business models
        private ScheduleEditViewModel viewModel;
        private DataRootModel parent;
        /// <summary>
        /// Assigned after InitializeComponents in every constructor, and read only by
        /// SetExtendedScheduleText to swap the extended label's text.
        /// </summary>
        private bool iSSaltoSite;

        //Main panels
        private NStackPanel headerStackPanel;
        private NDockPanel contentPanel;
        private NStackPanel saveCancelButtonsPanel;
        private NStackPanel scheduleEditTableControlPanel;

        //Controls
        private COkCancel okCancel;
        private NamingControl namingControl;
        private NStackPanel extendedAndIntervalButtonsPanel;
        private CErrorSummaryLabel errorMessageLabel;
        private CImageButton addButton;
        private CH1Label siteNameLabel;
        private CCheckbox extendedCheckBox;
        private ScheduleEditTableControl scheduleEditTableControl;
        private CLabel extendedLabel;
        private NStackPanel extendedCheckBoxpanel;

        #endregion

        #region Constructor

        /// <summary>
        /// Add mode, requiring OBJECT_ADD to save. InitializeComponents must run before the
        /// bindings and commands because both refer to the controls it creates.
        /// </summary>
        public ScheduleEditView(DataRootModel parent, bool isSaltoSite = false) : base(
            ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Schedule,
                ViewOperation.Add))
        {
            Title = SR.AddSchedule;
            this.parent = parent;
            viewModel = new ScheduleEditViewModel(parent)
            {
                RightsNeededToSave = AccessExtendedRights.OBJECT_ADD
            };
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            // A new schedule starts with one interval, and the edit and duplicate constructors
            // skip this step. The table is not told about this interval here, because it only
            // receives the schedule in Created.
            viewModel.AddInterval();
            SetActionButtons(okCancel);
            iSSaltoSite = isSaltoSite;
            // Must follow the iSSaltoSite assignment and InitializeComponents, which creates
            // extendedLabel.
            SetExtendedScheduleText();
        }

        /// <summary>
        /// Edit mode, requiring OBJECT_EDIT to save.
        /// </summary>
        public ScheduleEditView(DataRootModel parent, ScheduleModel schedule, bool isSaltoSite = false) : base(
            ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Schedule,
                ViewOperation.Edit))
        {
            Title = SR.EditSchedule;
            this.parent = parent;
            viewModel = new ScheduleEditViewModel(parent, schedule) {RightsNeededToSave = AccessExtendedRights.OBJECT_EDIT};
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            SetActionButtons(okCancel);
            iSSaltoSite = isSaltoSite;
            SetExtendedScheduleText();
        }

        /// <summary>
        /// Only Salto sites get different text; otherwise the label keeps SR.Extended from
        /// InitializeComponents.
        /// </summary>
        public void SetExtendedScheduleText()
        {
            if (iSSaltoSite)
            {
                extendedLabel.Text = SR.SaltoExtendedSchedule;
            }
        }

        /// <summary>
        /// Duplicate mode. It saves as a new object, so it needs OBJECT_ADD rather than
        /// OBJECT_EDIT.
        /// </summary>
        public ScheduleEditView(DataRootModel parent, ScheduleModel schedule, bool duplicate = true, bool isSaltoSite = false) : base(
            ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Schedule,
                ViewOperation.Duplicate))
        {
            Title = SR.DuplicateSchedule;
            this.parent = parent;
            viewModel = new ScheduleEditViewModel(parent, schedule, true) { RightsNeededToSave = AccessExtendedRights.OBJECT_ADD};
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
            SetActionButtons(okCancel);
            iSSaltoSite = isSaltoSite;
            SetExtendedScheduleText();
        }

        #endregion

        #region TabViewBase overrides

        /// <summary>
        /// IsBusy brackets the setup. Tracking starts only after the table has been given the
        /// schedule. The collection tracked is the table view model's ScheduleIntervals, not a
        /// collection read from the schedule.
        /// </summary>
        public override void Created()
        {
            base.Created();
            IsBusy = true;
            scheduleEditTableControl.ScheduleModel = viewModel.Schedule;
            InitializeVariable();
            StartTrackingChanges(viewModel.Schedule);
            StartTrackingCollection(scheduleEditTableControl.ViewModel.ScheduleIntervals);
            IsBusy = false;
        }

        private void InitializeVariable()
        {
            Help = GetHelpFilePath.ScheduledItViews;
        }

        /// <summary>
        /// Center area: the site name label above the panel holding the interval table.
        /// </summary>
        public override NWidget GetCenterWidget()
        {
            return contentPanel;
        }

        /// <summary>
        /// Top area: the save/cancel buttons followed by the naming control.
        /// </summary>
        public override NWidget GetTopWidget()
        {
            return headerStackPanel;
        }

        #endregion

        #region Private methods

        private void InitializeBindings()
        {
            // Name and Extended are two-way; the enabled and visibility bindings are one-way from
            // the view model. Errors on the primary name go to the naming control's error label
            // and are tied to its primary label.
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.Schedule.PrimaryName)
                .On(namingControl.PrimaryLanguage, (CTextBox t) => t.Text).TwoWay()
                .ErrorMessage(namingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(namingControl.PrimaryLanguageLabel);
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.Schedule.SecondaryName)
                .On(namingControl.SecondaryLanguage, (CTextBox t) => t.Text).TwoWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.Schedule.Extended)
                .On(extendedCheckBox, (CCheckbox c) => c.Checked).TwoWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.SaveEnabled).On(okCancel.OkButton, (NButton b) => b.Enabled).OneWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.AddIntervalEnabled).On(addButton, (CImageButton b) => b.Enabled).OneWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.ScheduleControlEnabled)
                .On(scheduleEditTableControl.GetWidget(), (NWidget w) => w.Enabled).OneWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.ExtendedEnabled)
                .On(extendedCheckBox, (CCheckbox c) => c.Enabled).OneWay();
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.ExtendedVisibility)
                .On(extendedCheckBox, (CCheckbox c) => c.Visibility).OneWay();
            // ExtendedVisibility drives both the checkbox and its panel, so the "Extended" label
            // hides along with the checkbox.
            this.Binding(viewModel, (ScheduleEditViewModel m) => m.ExtendedVisibility)
                .On(extendedCheckBoxpanel, (NStackPanel c) => c.Visibility).OneWay();
        }

        private void InitializeCommands()
        {

            // The add button goes through AddNewInterval so that the view model and the table both
            // get the new interval.
            this.Command(viewModel,  m => () =>
            {
                AddNewInterval();
            }).ClickOn(addButton);

            // ScheduleValidator runs before Save, and its messages go to errorMessageLabel.
            this.Command(viewModel, (ScheduleEditViewModel m) => () => Save())
            .ClickOn(okCancel.OkButton).Validate(new ScheduleValidator(), errorMessageLabel, false);

            // Clicking the extended checkbox first recomputes whether intervals can be added or
            // removed. On success it reloads the table and then runs CheckExtended, in that order.
            this.Command(viewModel, (ScheduleEditViewModel m) => () =>
            {
                viewModel.CheckAddRemoveIntervalEnabled();
            })
            .ClickOn(extendedCheckBox, false).ContinueWith(scheduleEditTableControl.LoadTable, ExecutionMode.OnSuccess).ContinueWith(CheckExtended, ExecutionMode.OnSuccess);

            // Cancel returns the schedule object, while a successful save returns only its Id.
            okCancel.CancelButton.Click += (__) => Navigation.PopView(ENWindowResult.Cancel, viewModel.Schedule);

        }

        /// <summary>
        /// Takes no interval argument. The view model decides which interval to remove, presumably
        /// from SelectedInterval, which the selection handler below keeps current.
        /// </summary>
        private void ScheduleEditTableControl_RemoveClick(object sender, EventArgs e)
        {
            viewModel.RemoveInterval();
        }

        /// <summary>
        /// The view model creates and owns the interval; appending the returned instance keeps the
        /// table showing the same object.
        /// </summary>
        private void AddNewInterval()
        {
            var interval = viewModel.AddInterval();
            scheduleEditTableControl.AppendNewInterval(interval);
        }

        /// <summary>
        /// Only ever forces the checkbox on when Extended is true and never clears it, so an
        /// unchecked state comes from the two-way binding alone.
        /// </summary>
        private void CheckExtended()
        {
            if (viewModel.Schedule.Extended==true)
            {
                extendedCheckBox.Checked = true;
            }
        }

        private void ScheduleEditTableControl_SelectedIntervalChange(object sender, ScheduleIntervalModel e)
        {
            viewModel.SelectedInterval = e;

        }

        /// <summary>
        /// Async void: exceptions from SaveAsync are not caught here, but the finally block still
        /// clears IsBusy. If SaveAsync returns false, the view stays open with its tracked changes
        /// intact.
        /// </summary>
        private async void Save()
        {
            try
            {
                IsBusy = true;

                if (await viewModel.SaveAsync(CancellationToken))
                {
                    IsBusy = false;
                    // Tracking is cleared before popping the view, so the saved edits are no
                    // longer counted as pending when the tab closes.
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.OK, viewModel.Schedule.Id);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }


        #endregion

        #region Components initialization

        /// <summary>
        /// Header: the save/cancel row above the naming control. Content: the site label above a
        /// panel whose children are, in order, the extended/error row (index 0), the table (1) and
        /// the add button (2). The MaxHeight formula depends on that order.
        /// </summary>
        private void InitializeComponents()
        {
            headerStackPanel = new NStackPanel();

            //content panel
            contentPanel = new NDockPanel
            {
                UserClass = "ConfigurationScheduleEditMainContent",
                VerticalPlacement = ENVerticalPlacement.Top,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
            };


            //[SAVE ADD CANCEL] CONTROL
            saveCancelButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "ConfigurationScheduleEditHeaderContent"
            };

            okCancel = new COkCancel(SR.Save);
            saveCancelButtonsPanel.Add( okCancel);

            // Primary name is required, and the title is hidden.
            namingControl = this.CreateControl(() =>
            {
                return new NamingControl(ComponentType.Schedule, ENHVDirection.LeftToRight,
                    string.Empty, true, MaxLengthType.Auto);
            });
            namingControl.ShowTitle = false;
            namingControl.PrimaryLanguage.Required = true;

            namingControl.GetWidget().AddUserClass("Dark");
            namingControl.GetWidget().Padding = new NMargins(15d);
            namingControl.NamingHorizontalPlacement = ENHorizontalPlacement.Left;
            namingControl.NamingHorizontalSpacing = 60.0;


            // The separator heading shows the parent's Description.
            siteNameLabel = new CH1Label(parent.Description){ UserClass = "Separator"};

            extendedAndIntervalButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Largest,
                UserClass = "ConfigurationScheduleEditComponentsHorizontalSpacing"
            };

            extendedCheckBoxpanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                UserClass = "ConfigurationExtendedScheduleHorizontalSpacing"
            };

            extendedCheckBox = new CCheckbox("");
             extendedLabel = new CLabel(SR.Extended);

            extendedCheckBoxpanel.Add(extendedCheckBox);
            extendedCheckBoxpanel.Add(extendedLabel);

            addButton = new CImageButton(CResources.Image_Various_plus_sign_normal_small_png,
                SR.AddInterval)
            { HorizontalPlacement = ENHorizontalPlacement.Right, InverseImage = CResources.Image_Various_plus_sign_inverse_small_png };

            // Receives the Save validator's messages and sits in the same row as the extended
            // checkbox.
            errorMessageLabel = new CErrorSummaryLabel(SR.removeInterval);

            extendedAndIntervalButtonsPanel.Add(extendedCheckBoxpanel );

            extendedAndIntervalButtonsPanel.Add(errorMessageLabel);

            scheduleEditTableControl = this.CreateControl(() =>
            {
                return new ScheduleEditTableControl();
            });

            // Selection and remove events from the table are routed into the view model.
            scheduleEditTableControl.SelectedIntervalChange += ScheduleEditTableControl_SelectedIntervalChange;
            scheduleEditTableControl.RemoveClick += ScheduleEditTableControl_RemoveClick;
            
            scheduleEditTableControlPanel = new NStackPanel
            {
                UserClass = "ConfigurationScheduleEditComponentsHorizontalPlacementLeft",
                VerticalPlacement = ENVerticalPlacement.Fill,
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            scheduleEditTableControlPanel.AddUserClass("ConfigurationScheduleMainComponentsVerticalSpacing10");
            scheduleEditTableControlPanel.Add(extendedAndIntervalButtonsPanel);
            scheduleEditTableControlPanel.Add(scheduleEditTableControl);
            scheduleEditTableControlPanel.Add(addButton);

            headerStackPanel.Add(saveCancelButtonsPanel);
            headerStackPanel.Add(namingControl);

            contentPanel.Add(siteNameLabel);
            contentPanel.Add(scheduleEditTableControlPanel);


            // The table may use the panel height minus the row and the add button, minus 20.
            // Example: a 600 panel with a 40 row and a 30 button gives 600 − 40 − 30 − 20 = 510.
            scheduleEditTableControl.GetWidget().SetFx("MaxHeight", "$Parent.Height - $Parent.0.Height - $Parent.2.Height - 20");
            scheduleEditTableControlPanel.SetFx("PreferredHeight", "$Parent.Height");
            // The content takes its grandparent's height minus the horizontal scrollbar height.
            contentPanel.SetFx("PreferredHeight", "$Parent.$Parent.Height - $Parent.HScrollBar.Height");
            // Turned on so that OnLayoutUpdated below runs and the height formulas are re-measured
            // when the layout changes.
            AttachToLayoutUpdate = true;
           
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            // Forces the content panel to re-measure after each layout pass, so the Fx heights
            // follow the new parent size.
            contentPanel.InvalidateMeasure();
        }

        #endregion
    }
}
