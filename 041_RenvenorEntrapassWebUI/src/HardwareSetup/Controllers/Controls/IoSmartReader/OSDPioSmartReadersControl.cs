/*
 * Shows a controller's OSDP reader modules as a table of rows, with an add button that is limited
 * by the controller's reader count. The constructor reads the shared ControllerViewModel, builds
 * the table and button, builds a row for each existing row view model, then binds the button's
 * Enabled state to IsAddButtonEnabled. Adding or deleting a row changes four things together: the
 * controller model's ModuleIoSmartOSDPItems, TrackedOsdpIoSmartModuleItemModels, the row view
 * model list and the table body. The rowCount field counts the table rows. Resume either rechecks
 * the reader limit or, when the reader option is not selected in the ControllerView, removes every
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.Editors;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPioSmartReaders.OSDPioSmartReaderRow;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader
{
    public class OSDPioSmartReadersControl : ControlBase
    {
        #region Constants and Fields
        private readonly OSDPioSmartReadersViewModel viewModel;
        private ControllerViewModel controllerViewModel;
        /// <summary>
        /// Number of rows built in the table. It is raised in CreateOSDPioSmartReaderRow and
        /// lowered on delete. Resume uses it as the starting index into the row list and the table
        /// body, so it must match both.
        /// </summary>
        private int rowCount;
        private const int MaxOrdinal = 5;
        #endregion

        #region UI Controls
        private NStackPanel mainPanel;
        private CTable rowTable;
        private CH5Label Address;
        private CH5Label serialNumberLabel;
        private CH5Label doorLabel;
        private NButton addButton;
        #endregion

        #region  Constructor
        public OSDPioSmartReadersControl(ControllerViewModel controllerViewModel)
        {
            this.controllerViewModel = controllerViewModel;
            viewModel = this.controllerViewModel.OSDPioSmartReadersViewModel.Value;
            // Components must be created first, because InitializeBindings attaches to addButton,
            // which is assigned in InitializeComponents.
            InitializeComponents();
            InitializeBindings();
        }
        #endregion

        #region Overridden Members

        public override void Created()
        {
            base.Created();
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (View is ControllerView controllerView)
            {
                if (controllerView.IsOSDPioSmartReaderSelected)
                {
                    // For example, with a limit of 2 and two rows, 2 < 2 is false and the button
                    // is disabled.
                    viewModel.IsAddButtonEnabled = viewModel.OSDPioSmartReaderRowViewModelList.Count <
                                                  controllerViewModel.GetMaxDoorReaders();
                }
                else
                {
                    // The loop runs backwards so that each RemoveAt(i) removes the last remaining
                    // entry. Indices not yet visited are never shifted.
                    for (int i = rowCount - 1; i > -1; i--)
                    {
                        var rvm = viewModel.OSDPioSmartReaderRowViewModelList[i];
                        controllerViewModel.ControllerModel.ModuleIoSmartOSDPItems.Remove(rvm.ModuleOSDPIoSmartItemModel);
                        controllerViewModel.TrackedOsdpIoSmartModuleItemModels.Remove(rvm.ModuleOSDPIoSmartItemModel);
                        rowTable.Body.RemoveAt(i);
                        viewModel.OSDPioSmartReaderRowViewModelList.RemoveAt(i);
                    }
                    // Resetting the count, hiding the table and disabling the button leave the
                    // control in the same state as a controller with no readers.
                    rowCount = 0;
                    rowTable.Visibility = ENVisibility.Collapsed;
                    viewModel.IsAddButtonEnabled = false;
                }
            }
        }
        #endregion

        #region Methods

        public void AddOSDPioSmartReaderRow()
        {
            View.IsBusy = true;
            // Every new module starts with these fixed reader class and type values.
            var moduleIoSmartOSDPItemModel = new ModuleIoSmartOSDPItemModel
            {
                ReaderClass = 9, ReaderType = 1
            };
            // Where is deferred, so the enabled-door filter runs when Doors is enumerated, not
            // here.
            var osdPioSmartReaderRowViewModel = new OSDPioSRdrRowViewModel(moduleIoSmartOSDPItemModel)
            {
                Doors = controllerViewModel.Doors.Where(x => x.State == StateType.Enabled)
            };
            controllerViewModel.TrackedOsdpIoSmartModuleItemModels.Add(moduleIoSmartOSDPItemModel);
            controllerViewModel.ControllerModel.ModuleIoSmartOSDPItems.Add(moduleIoSmartOSDPItemModel);
            viewModel.OSDPioSmartReaderRowViewModelList.Add(osdPioSmartReaderRowViewModel);
            // The view model is added to the list before the row is built.
            // CreateOSDPioSmartReaderRow increments rowCount.
            CreateOSDPioSmartReaderRow(osdPioSmartReaderRowViewModel);
            rowTable.Visibility = ENVisibility.Visible;
            View.IsBusy = false;
        }
        #endregion
        
        #region Methods

        void InitializeBindings()
        {
            Binding(viewModel, vm => vm.IsAddButtonEnabled).On(addButton, w => w.Enabled).OneWay(true);
            addButton.Click += AddButton_Click;
        }

        void AddButton_Click(NEventArgs arg)
        {
            var chasisType = controllerViewModel.ControllerModel.KtType;
            var maxDoorCount = controllerViewModel.GetMaxDoorReaders();
            // Only the models that get this tab (ControllerViewModel) can add rows, and only while
            // rowCount is below the controller's reader limit.
            if ((chasisType == KTTypes.KT1C90X || chasisType == KTTypes.KT1C90X_ATS) && rowCount < maxDoorCount ||
                chasisType == KTTypes.KT2C90X && rowCount < maxDoorCount)
            {
                this.AddOSDPioSmartReaderRow();
            }
            // This check runs after a possible add. For example, with a limit of 4 and three rows,
            // one click makes rowCount 4 and disables the button. Only a delete turns it back on.
            if (rowCount == maxDoorCount)
            {
                viewModel.IsAddButtonEnabled = false;
            }
        }

        
        void CreateOSDPioSmartReaderRow(OSDPioSRdrRowViewModel rvm)
        {
            rowCount++;
            // The row control receives the controller field's Id as its OwnerId.
            OSDPioSRdrRowCntrl modelRow = CreateControl(() => new OSDPioSRdrRowCntrl(rvm) {OwnerId = controllerViewModel.ControllerFieldModel.Id});

            // The four cells follow the header order set in InitializeComponents. The remove
            // button sits under the null header.
            rowTable.Add(modelRow.AddressPanel, modelRow.SerialNumberPanel, 
                         modelRow.DoorPanel, modelRow.RemoveButton);

            // The handler captures rvm, so a delete removes this row's own model even after other
            // rows have been deleted.
            modelRow.Row_Removed += (o, arg) =>
            {
                // Nothing changes unless the user confirms the deletion with OK.
                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteModule,
                           SR.DoYouWantToDeleteThisModule, true).WindowResult == ENWindowResult.OK)
                {
                    View.IsBusy = true;
                    controllerViewModel.ControllerModel.ModuleIoSmartOSDPItems.Remove(rvm.ModuleOSDPIoSmartItemModel);
                    controllerViewModel.TrackedOsdpIoSmartModuleItemModels.Remove(rvm.ModuleOSDPIoSmartItemModel);
                    viewModel.OSDPioSmartReaderRowViewModelList.Remove(rvm);
                    // The table row is reached by going two parents up from the event target. This
                    // depends on the remove button sitting exactly two levels below its CTableRow.
                    var row = (CTableRow)arg.TargetNode.ParentNode.ParentNode;
                    ((CTableSection)row.ParentNode).Remove(row);
                    rowCount--;
                    if (rowCount == 0)
                    {
                        rowTable.Visibility = ENVisibility.Collapsed;
                    }
                    // The button is re-enabled here without checking the chassis type or the limit
                    // again.
                    viewModel.IsAddButtonEnabled = true;
                    View.IsBusy = false;
                }
            };
        }
        
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        void InitializeComponents()
        {
            // The table is pinned to the top so that its rows line up with the add button in the
            // left-to-right panel.
            rowTable = new CTable
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };
            rowTable.AddUserClass("ControllerOSDPReaderRowContainer");
            rowTable.Header.Add(SR.Address, SR.SerialNumber, SR.Door, null);
            mainPanel = new NStackPanel()
            {
                FitMode = ENStackFitMode.Last, Direction = ENHVDirection.LeftToRight
            };
            mainPanel.AddUserClass("ControllerIoSmartReader");
            addButton = new NButton(SR.Add);
            InitializeOSDPioSmartReaderRows();
            mainPanel.Add(rowTable);
            mainPanel.Add(addButton);
            AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            // When the table is shown, the button is indented by the table's X offset. When the
            // table is collapsed, the margin is reset to zero.
            addButton.Margins = rowTable.Visibility == ENVisibility.Visible ? new NMargins(rowTable.X, 0, 0, 0) : NMargins.Zero;
        }
        
        void InitializeOSDPioSmartReaderRows()
        {
            var chasisType = controllerViewModel.ControllerModel.KtType;
            var maxDoorCount = controllerViewModel.GetMaxDoorReaders();
            // This is the same condition used by the click handler. For example, KT2C90X with one
            // row and a limit of 2 gives true. Any other chassis type gives false.
            viewModel.IsAddButtonEnabled = ((chasisType == KTTypes.KT1C90X || chasisType == KTTypes.KT1C90X_ATS) && viewModel.OSDPioSmartReaderRowViewModelList.Count < maxDoorCount ||
                                            chasisType == KTTypes.KT2C90X && viewModel.OSDPioSmartReaderRowViewModelList.Count < maxDoorCount);
            if (chasisType == KTTypes.KT1C90X || chasisType == KTTypes.KT1C90X_ATS || chasisType == KTTypes.KT2C90X)
            {
                // Rows for existing models are built only for these three chassis types. For any
                // other type, rowCount stays 0.
                viewModel.OSDPioSmartReaderRowViewModelList.ForEach(rvm => { CreateOSDPioSmartReaderRow(rvm); });
            }

            // An empty list collapses the table. AddOSDPioSmartReaderRow shows it again.
            if (viewModel.OSDPioSmartReaderRowViewModelList.Count == 0)
            {
                rowTable.Visibility = ENVisibility.Collapsed;
            }
        }
        #endregion
    }
}
