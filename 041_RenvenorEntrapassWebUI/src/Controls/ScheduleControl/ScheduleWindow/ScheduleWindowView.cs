/*
 * A modal window that lets the user pick a schedule for an owner or for a door. It shows a filter
 * list on the left, the chosen schedule's name and table in the centre, and an OK/Cancel footer.
 * Choosing an item in the filter list stores it in Schedule, enables OK and loads the schedule's
 * table. Created first loads the filter list and only then calls SetBindings, which decides
 * between the table area and the no-schedules message and wires the buttons to close the window
 * with OK or Cancel.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.ScheduleControl.ScheduleWindow
{
    using Nevron.Nov;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using System;
    using System.Linq;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
    using Renvenor.Entrapass.Web.UI.Analytics;
    using Renvenor.Entrapass.Web.UI.Converters;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.NativeWindow;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class ScheduleWindowView : WindowViewBase
    {
        #region Private Fields

        private ScheduleViewModel viewModel;

        private NDockPanel mainPanel;

        private NStackPanel footerPanel;

        private NStackPanel headerPanel;

        private NStackPanel centerContainerPanel;

        private CH1Label scheduleLabel;

        private CH1Label noSchedulesLabel;

        private NLabel extendedLabel;

        private COkCancel okCancelButton;

        private ScheduleTableControl tableControl;

        private ScheduleFilterControl filterControl;
        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Owner mode registers the view under the Configuration/Schedule view name. When no title
        /// is passed, the default "select a schedule" text is used.
        /// </summary>
        public ScheduleWindowView(int ownerId, bool allowExtended = true, int scheduleId = 0, string title = null) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Schedule))
        {
            
            this.Title = title ?? SR.SelectASchedule;
            this.viewModel = new ScheduleViewModel { OwnerId = ownerId, AllowExtended = allowExtended, ScheduleId = scheduleId};
            this.InitializeComponents();
        }

        /// <summary>
        /// Door mode registers under the Operation/Devices/Door/SetSchedule view name. Assigning
        /// DoorFieldModel also sets IsDoorSchedule in the view model.
        /// </summary>
        public ScheduleWindowView(DoorFieldModel doorFieldModel, string title = null) : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Devices, HardwareSetupComponents.Door, DeviceOperation.SetSchedule))
        {

            this.Title = title ?? SR.SelectASchedule;
            this.viewModel = new ScheduleViewModel {DoorFieldModel = doorFieldModel };
            this.InitializeComponents();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Set by each filter selection; it is the value the OK button confirms.
        /// </summary>
        public ScheduleFieldModel Schedule { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <inheritdoc />
        public override async void Created()
        {
            base.Created();
            // Passes the door ID as a string in door mode and null in owner mode.
            await this.filterControl.LoadListBoxAsync(this.CancellationToken, this.viewModel.DoorFieldModel == null? null: this.viewModel.DoorFieldModel.Id.ToString());
            // Runs only after the awaited load finishes, so the AnySchedules check inside sees the
            // state that load left behind.
            this.SetBindings();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <inheritdoc />
        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        #endregion Protected Methods

        #region Private Methods

        private void SetBindings()
        {
            // The no-schedules label and the centre panel share the Center dock area, so exactly
            // one of them is made visible.
            this.noSchedulesLabel.Visibility = this.filterControl.AnySchedules ? ENVisibility.Collapsed : ENVisibility.Visible;
            this.centerContainerPanel.Visibility = this.noSchedulesLabel.Visibility == ENVisibility.Collapsed ? ENVisibility.Visible : ENVisibility.Collapsed;
            // Keeps the extended label in step with IsExtend whenever the view model changes it,
            // for example through GetAsync.
            this.Binding<ScheduleViewModel, bool?>(this.viewModel, m => m.IsExtend)
                .On(this.extendedLabel, t => t.Visibility).Converter(new BooleanToENVisibilityConverter(false, false)).OneWay();

            // Bind a callback to a view model command
            this.Command(this.viewModel, m => () =>
            {
                // Sets the result before closing, so whoever reads WindowResult after closing sees
                // OK.
                this.NativeWindowViewModel.WindowResult = ENWindowResult.OK;
                this.NativeWindowViewModel.Close();
            }).ClickOn(this.okCancelButton.OkButton);

            this.Command(this.viewModel, m => () =>
            {
                this.NativeWindowViewModel.WindowResult = ENWindowResult.Cancel;
                this.NativeWindowViewModel.Close();
            }).ClickOn(this.okCancelButton.CancelButton);
        }

        private async void FilterControl_SelectionChanged(object sender, NSelectEventArgs<NListBoxItem> e)
        {
            // A null event argument means nothing is selected, so OK is disabled.
            if (e is object)
            {
                this.okCancelButton.OkButton.Enabled = true;
                // Expects the list item's content to be an NLabel and its Tag to be a
                // ScheduleFieldModel.
                this.scheduleLabel.Text = ((NLabel)e.Item.Content).Text;
                this.Schedule = (ScheduleFieldModel)e.Item.Tag;
                // The item's UserId flag shows the extended label; when the flag is off, the label
                // is hidden but still takes up its space.
                this.extendedLabel.Visibility = e.Item.UserId.ToBoolean() ? ENVisibility.Visible : ENVisibility.Hidden;
                // Awaited after the header updates, so the name and OK state change before the
                // table finishes loading.
                await this.tableControl.LoadTable(this.Schedule.Id, this.CancellationToken);
            }
            else
            {
                this.okCancelButton.OkButton.Enabled = false;
            }
        }

        /// <summary>
        /// Opens a modal 1165×400 window in owner mode and returns the view, whose Schedule
        /// property holds the user's pick.
        /// </summary>
        public static ScheduleWindowView OpenScheduleWindow(int componentId, bool allowExtended = true, int scheduleId = 0, string title = null)
        {
            var window = ViewManager.Create(() => new ScheduleWindowView(componentId, allowExtended, scheduleId, title));

            // OkCancel is off because the view supplies its own COkCancel footer.
            var nativeWindow = new NativeWindowViewModel(window)
            {
                Modal = true,
                OkCancel = false,
                Width = 1165,
                Height = 400
            };
            ApplicationContext.Current.WindowManager.Show(nativeWindow);
            return window;
        }
        /// <summary>
        /// Same window setup as OpenScheduleWindow, but in door mode.
        /// </summary>
        public static ScheduleWindowView OpenDoorScheduleWindow(DoorFieldModel doorFieldModel,  string title = null)
        {
            var window = ViewManager.Create(() => new ScheduleWindowView(doorFieldModel, title));

            var nativeWindow = new NativeWindowViewModel(window)
            {
                Modal = true,
                OkCancel = false,
                Width = 1165,
                Height = 400
            };
            ApplicationContext.Current.WindowManager.Show(nativeWindow);
            return window;
        }


        private void InitializeComponents()
        {
            // controls
            this.mainPanel = new NDockPanel
            {
                UserClass = "ScheduleWindowContentContainer CommonOffset20Top10Right",
                VerticalSpacing = 10
            };
            this.headerPanel = new NStackPanel();
            this.footerPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Direction = ENHVDirection.LeftToRight,
                UserClass = "ScheduleWindowFooter"
            };
            this.centerContainerPanel = new NStackPanel
            {
                UserClass = "ScheduleWindowCenterContainer"
            };
            // OK starts disabled and is enabled only by a filter selection.
            this.okCancelButton = new COkCancel(SR.Select)
            {
                OkButton = { Enabled = false }
            };
            this.scheduleLabel = new CH1Label();
            this.extendedLabel = new NLabel(SR.Extended)
            {
                Visibility = ENVisibility.Hidden
            };
            this.headerPanel.Add(this.scheduleLabel);
            this.headerPanel.Add(this.extendedLabel);
            this.noSchedulesLabel = new CH1Label(SR.ThereAreNoSchedules)
            {
                UserClass = "Italic",
                TextAlignment = ENContentAlignment.MiddleCenter,
            };
            // The table, the filter and the window all share one view model, so filter and table
            // see the same owner or door and the same loaded schedule.
            this.tableControl = this.CreateControl(() => new ScheduleTableControl(this.viewModel));
            this.filterControl = this.CreateControl(() => new ScheduleFilterControl(this.viewModel, true));
            // Subscribed during construction, before Created loads the list, so selections made
            // during or after loading reach the handler.
            this.filterControl.SelectionChanged += new System.EventHandler<NSelectEventArgs<NListBoxItem>>(FilterControl_SelectionChanged);
            this.filterControl.GetWidget();
            this.centerContainerPanel.Add(this.headerPanel);
            this.centerContainerPanel.Add(this.tableControl);
            this.footerPanel.Add(this.okCancelButton);
            this.mainPanel.Add(this.filterControl, ENDockArea.Left);
            this.mainPanel.Add(this.centerContainerPanel, ENDockArea.Center);
            // Docked into the same area as the centre panel; SetBindings makes only one of the two
            // visible.
            this.mainPanel.Add(this.noSchedulesLabel, ENDockArea.Center);
            this.mainPanel.Add(this.footerPanel, ENDockArea.Bottom);
        }

        #endregion Private Methods
    }
}
