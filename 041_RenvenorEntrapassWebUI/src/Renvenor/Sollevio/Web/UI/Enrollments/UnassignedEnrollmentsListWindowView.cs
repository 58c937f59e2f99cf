/*
 * Lists the unassigned enrollments in a native window and lets the user define, inspect or delete
 * the selected one. Everything goes through the shared EnrollmentIndicatorViewModel. Row clicks
 * set its SelectedEnrollment, its IsEnrollmentSelected flag enables the three action buttons
 * through bindings, and each action clears the selection afterwards. Instances come from the
 * static opener, because the constructor is protected and the native window reference is assigned
 * only after construction. The table is rebuilt from the view model's UnassignedEnrollments list
 * after a status check or a confirmed delete.
 */
using System;
using System.Linq;
using System.Threading;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    public class UnassignedEnrollmentsListWindowView : WindowViewBase
    {
        /// <summary>
        /// Passed in by the caller and also handed to the status window. Selection state lives
        /// here, not in the grid, whose own selection mode is None.
        /// </summary>
        private readonly EnrollmentIndicatorViewModel enrollmentViewModel;

        /// <summary>
        /// Assigned by OpenUnassignedEnrollmentsListWindowView after the constructor returns, so it
        /// is null during construction. The button handlers pass it to the window manager to close
        /// this window.
        /// </summary>
        private NativeWindowViewModel nativeWindowViewModel;
        private NStackPanel windowPanel;
        private TableListView unassignedTable;
        private NStackPanel actionBarPanel;
        private NButton defineButton;
        private NButton statusButton;
        private NButton deleteButton;
        private CSecondaryButton cancelButton;
        /// <summary>
        /// Order matters: the controls must exist before the table is loaded, and before the
        /// bindings and commands attach to the buttons.
        /// </summary>
        protected UnassignedEnrollmentsListWindowView(EnrollmentIndicatorViewModel enrollmentViewModel)
            : base(SR.UnassignedList)
        {
            Title = SR.UnassignedList;
            this.enrollmentViewModel = enrollmentViewModel;
            InitializeComponents();
            LoadUnassignedEnrollmentsTable();
            SetBindings();
            SetCommands();
        }

        #region Events

        private void UnassignedTable_RowClick(object sender, object e)
        {
            // The event argument is read dynamically through its Enrollment member, which matches
            // the anonymous row object built in LoadUnassignedEnrollmentsTable. A null Enrollment
            // clears the selection, which disables the action buttons through the bindings.
            var enrollment = ((dynamic)e).Enrollment as EnrollmentModel;
            if (enrollment != null)
            {
                enrollmentViewModel.SelectedEnrollment = enrollment;
            }
            else
            {
                enrollmentViewModel.SelectedEnrollment = null;
            }
        }

        private void UnassignedTable_Sort(object sender, TableListColumn e)
        {
            // When sorting leaves the grid without a current row, the selection is cleared so the
            // action buttons turn off.
            if (unassignedTable.TableGrid.Selection?.CurrentRow is null)
            {
                enrollmentViewModel.SelectedEnrollment = null;
            }
        }
        #endregion

        #region Buttons

        private void CancelClick()
        {
            ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
        }

        /// <summary>
        /// Same steps as a row double-click: the window closes, and the enrollment wizard opens in
        /// a tab under the hardware setup menu.
        /// </summary>
        private void DefineClick()
        {
            ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
            ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new EnrollmentWizard(enrollmentViewModel.SelectedEnrollment));
            enrollmentViewModel.SelectedEnrollment = null;
        }
        private void StatusClick()
        {
            // The status window receives this window's native window model. Afterwards the
            // selection is cleared and the rows are rebuilt from the view model's list.
            EnrollmentStatusWindowView.OpenEnrollmentStatusWindowView(enrollmentViewModel, nativeWindowViewModel);
            enrollmentViewModel.SelectedEnrollment = null;
            LoadUnassignedEnrollmentsTable();
        }
        /// <summary>
        /// Declared async void because it is wired directly to a button command. A cancelled delete
        /// is ignored so the window stays as it is, and no other exception is caught here.
        /// </summary>
        private async void DeleteClickAsync()
        {
            NativeWindowViewModel confirmationWindow = ApplicationContext.Current.WindowManager
                .ShowDeleteConfirmation(null, SR.DeleteEnrollment, SR.DeleteEnrollmentConfirmation, true);

            try
            {
                // Only an OK result deletes. The table reload and the clearing of the selection
                // happen after the awaited delete finishes.
                if (confirmationWindow.WindowResult == ENWindowResult.OK)
                {
                    await enrollmentViewModel.DeleteEnrollmentAsync(CancellationToken);
                    LoadUnassignedEnrollmentsTable();
                    enrollmentViewModel.SelectedEnrollment = null;
                }
            }
            catch (OperationCanceledException) { }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears any earlier selection first so the buttons start disabled. It then creates the
        /// view through ViewManager and wraps it in a 782 by 430 custom window. The window is
        /// stored on the view before it is shown so the close handlers have a target.
        /// </summary>
        public static void OpenUnassignedEnrollmentsListWindowView(EnrollmentIndicatorViewModel enrollmentViewModel)
        {
            enrollmentViewModel.SelectedEnrollment = null;
            UnassignedEnrollmentsListWindowView window = ViewManager.Create(() => new UnassignedEnrollmentsListWindowView(enrollmentViewModel));

            NativeWindowViewModel nativeWindowViewModel = ApplicationContext.Current.WindowManager.CreateCustomWindow(SR.UnassignedList, window, 782, 430, true);
            window.nativeWindowViewModel = nativeWindowViewModel;

            ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);
        }

        private void LoadUnassignedEnrollmentsTable()
        {
            // Each row is an anonymous object that keeps the EnrollmentModel itself alongside
            // display strings. The date column joins the short date and the long time, and the
            // model column uses the translated name of KtType. ToList takes a snapshot, so later
            // changes to UnassignedEnrollments appear only after another load.
            var data = enrollmentViewModel.UnassignedEnrollments.Select(e => new { Enrollment = e, DateTime = e.RequestDateTime.ToShortDateString() + " " + e.RequestDateTime.ToLongTimeString(), Model = e.KtType.GetTranslatedName(), Mac = e.MacAddress, Serial = e.SerialNumber, IP = e.IPAddress }).ToList();
            unassignedTable.SetDataSource(data, b =>
            {
                // The widths in the last argument add up to 778 across the five columns (253, 105,
                // 170, 100 and 150).
                b.Create(e => e.DateTime, SR.DateTime, true, ENColumnFreezeMode.None, true, null, 253);
                b.Create(e => e.Model, SR.Model, true, ENColumnFreezeMode.None, true, null, 105);
                b.Create(e => e.Mac, SR.MACAdress, true, ENColumnFreezeMode.None, true, null, 170);
                b.Create(e => e.Serial, SR.Serial, true, ENColumnFreezeMode.None, true, null, 100);
                b.Create(e => e.IP, SR.IPAddress, true, ENColumnFreezeMode.None, true, null,150);

            });
        }
        /// <summary>
        /// The base class shows whatever this returns, which is the stack panel built in
        /// InitializeComponents.
        /// </summary>
        protected override NWidget GetContentWidget()
        {
            return windowPanel;
        }
        
        /// <summary>
        /// Relies on SelectedEnrollment as set by RowClick, then closes the window and opens the
        /// wizard tab the same way DefineClick does.
        /// </summary>
        private void UnassignedTable_RowDoubleClick(object sender, object e)
        {
            ApplicationContext.Current.WindowManager.Close(nativeWindowViewModel);
            ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new EnrollmentWizard(enrollmentViewModel.SelectedEnrollment));
            enrollmentViewModel.SelectedEnrollment = null;
        }

        #endregion

        #region Components

        private void InitializeComponents()
        {
            //MainPanel
            windowPanel = new NStackPanel
            {
                UserClass = "UnassignedEnrollmentWindow",
                Direction = ENHVDirection.TopToBottom
            };

            //Unassigned table
            unassignedTable = new TableListView();
            // Fit placement in both directions lets the table fill the panel, and the scroll modes
            // below show scrollbars only when rows or columns overflow.
            unassignedTable.GetWidget().HorizontalPlacement = ENHorizontalPlacement.Fit;
            unassignedTable.GetWidget().VerticalPlacement = ENVerticalPlacement.Fit;
            unassignedTable.HScrollMode = ENScrollMode.WhenNeeded;
            unassignedTable.VScrollMode = ENScrollMode.WhenNeeded;
            unassignedTable.DisplayContextMenu = false;
            unassignedTable.DisplayHeaderContextMenu = false;
            // Grid selection is turned off; RowClick records the choice in the view model instead.
            unassignedTable.SelectionMode = ENSelectionMode.None;
            unassignedTable.RowClick += UnassignedTable_RowClick;
            unassignedTable.RowDoubleClick += UnassignedTable_RowDoubleClick;
            unassignedTable.Sort += UnassignedTable_Sort;

            // All three start disabled and are enabled only through the IsEnrollmentSelected
            // bindings.
            defineButton = new NButton(SR.Define) { Enabled = false };
            statusButton = new NButton(SR.Status) { Enabled = false};
            deleteButton = new NButton(SR.Delete) { Enabled = false};
            cancelButton = new CSecondaryButton(SR.Cancel);

            actionBarPanel= new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalPlacement = ENHorizontalPlacement.Right };
            actionBarPanel.Add(defineButton);
            actionBarPanel.Add(statusButton);
            actionBarPanel.Add(deleteButton);
            actionBarPanel.Add(cancelButton);

            windowPanel.Add(unassignedTable);
            windowPanel.Add(actionBarPanel);
        }

        private void SetTableStyles()
        {
            double[] columnWidthPercentages = { 31.96, 11.76, 22, 16.62 };
            unassignedTable.SetTableStyles(columnWidthPercentages, ENHorizontalPlacement.Center, ENDataCellViewHorizontalAlignment.Center);
        }
        #endregion

        #region Bindings

        private void SetBindings()
        {
            // Each action button follows IsEnrollmentSelected in one direction, from the view
            // model to the button's Enabled property.
            Binding(enrollmentViewModel, m => m.IsEnrollmentSelected).On(defineButton, b => b.Enabled).OneWay(true);
            Binding(enrollmentViewModel, m => m.IsEnrollmentSelected).On(statusButton, b => b.Enabled).OneWay(true);
            Binding(enrollmentViewModel, m => m.IsEnrollmentSelected).On(deleteButton, b => b.Enabled).OneWay(true);
        }
        #endregion

        #region Commands

        private void SetCommands()
        {
            // Each button click runs its handler through the base class's Command helper. Delete
            // is registered with an extra false argument that the other three commands do not
            // pass.
            Command(() => DefineClick()).ClickOn(defineButton);
            Command(() => StatusClick()).ClickOn(statusButton);
            Command(() => DeleteClickAsync()).ClickOn(deleteButton, false);
            Command(() => CancelClick()).ClickOn(cancelButton);
        }
        #endregion
    }
}
