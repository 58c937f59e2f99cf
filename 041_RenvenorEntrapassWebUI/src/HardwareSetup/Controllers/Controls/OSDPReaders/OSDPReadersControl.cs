/*
 * Manages the OSDP reader rows shown for one controller: a table of row controls sits beside an
 * add button, and the number of rows is capped by GetMaxDoorReaders. On construction it takes its
 * OSDPReadersViewModel from the controller view model. It builds one row for each row view model
 * already in its list, but only when KtType is KT1C90X, KT1C90X_ATS or KT2C90X. Adding or deleting
 * a row keeps four things in step: the controller model's ModuleOSDPItems, the controller view
 * model's TrackedOsdpModuleItemModels, the row view model list and the table body. The add
 * button's Enabled state follows IsAddButtonEnabled one-way.
 */
using System;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.OSDPReader;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReader;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers.Controls.OSDPReaders;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.OSDPReaders
{
    public class OSDPReadersControl : ControlBase
    {
        private readonly OSDPReadersViewModel viewModel;
        private ControllerViewModel controllerViewModel;
        /// <summary>
        /// Counts rows built into the table. It is raised in CreateOSDPReaderRow and lowered on
        /// delete, and Resume uses it as the first index when it clears rows.
        /// </summary>
        private int rowCount;
        private const int MaxOrdinal = 5;
        private NStackPanel mainPanel;
        private CTable rowTable;
        private CH5Label Address;
        private CH5Label serialNumberLabel;
        private CH5Label doorLabel;
        private NButton addButton;

        public OSDPReadersControl(ControllerViewModel controllerViewModel)
        {
            this.controllerViewModel = controllerViewModel;
            // The row list lives in the controller view model's OSDPReadersViewModel, so rows
            // already in it are rebuilt when the components are initialized.
            viewModel = this.controllerViewModel.OSDPReadersViewModel.Value;

            // Components must exist before bindings are set, because InitializeBindings attaches
            // to addButton.
            InitializeComponents();
            InitializeBindings();
        }

        public override void Created()
        {
            base.Created();
        }

        /// <summary>
        /// When returning to the view, the add button is re-enabled only if the cap allows another
        /// row. If OSDP readers are no longer selected, every row is dropped from the table, the
        /// list and the controller's modules.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (View is ControllerView controllerView)
            {
                if (controllerView.IsOSDPReaderSelected)
                {
                    // For example, with 2 rows and a cap of 4 the button is enabled, and with 4
                    // rows it is disabled.
                    viewModel.IsAddButtonEnabled = viewModel.OSDPReaderRowViewModelList.Count <
                                                   controllerViewModel.GetMaxDoorReaders();
                }
                else
                {
                    // Walking from the last index down keeps the lower indices of the table body
                    // and the row list matched while entries are removed.
                    for (int i = rowCount - 1; i > -1; i--)
                    {
                        var rvm = viewModel.OSDPReaderRowViewModelList[i];
                        controllerViewModel.ControllerModel.ModuleOSDPItems.Remove(rvm.ModuleOSDPItemModel);
                        controllerViewModel.TrackedOsdpModuleItemModels.Remove(rvm.ModuleOSDPItemModel);
                        rowTable.Body.RemoveAt(i);
                        viewModel.OSDPReaderRowViewModelList.RemoveAt(i);
                    }

                    rowCount = 0;
                    rowTable.Visibility = ENVisibility.Collapsed;
                    viewModel.IsAddButtonEnabled = false;
                }
            }
        }

        public void AddOSDPReaderRow()
        {

            View.IsBusy = true;

            var newModuleOSDP = new ModuleOSDPItemModel
            {
                ReaderClass = 9,
                ReaderType = 0
            };

            OSDPReaderRowViewModel oSDPReaderRowViewModel =
                new OSDPReaderRowViewModel(newModuleOSDP)
                {
                    Doors = controllerViewModel.Doors.Where(x => x.State == StateType.Enabled),
                };

            // The same instance goes into both collections, so later Remove calls on either
            // collection find this model.
            controllerViewModel.TrackedOsdpModuleItemModels.Add(newModuleOSDP);
            controllerViewModel.ControllerModel.ModuleOSDPItems.Add(newModuleOSDP);
            viewModel.OSDPReaderRowViewModelList.Add(oSDPReaderRowViewModel);

            // CreateOSDPReaderRow raises rowCount, which AddButton_Click checks right after this
            // call returns.
            CreateOSDPReaderRow(oSDPReaderRowViewModel);

            // The table may have been collapsed while it was empty.
            rowTable.Visibility = ENVisibility.Visible;

            View.IsBusy = false;
        }

        private void InitializeBindings()
        {
            this.Binding(viewModel, (OSDPReadersViewModel vm) => vm.IsAddButtonEnabled)
                .On(addButton, w => w.Enabled)
                .OneWay();

            addButton.Click += AddButton_Click;
        }

        /// <summary>
        /// Only the models that get this tab (ControllerViewModel) may add rows, and only while
        /// under the cap.
        /// For example, with a cap of 4 and 3 rows, one more is added and then the button is
        /// disabled.
        /// </summary>
        private void AddButton_Click(NEventArgs arg)
        {
            var deviceType = controllerViewModel.ControllerModel.KtType;
            var maxReaderCount = controllerViewModel.GetMaxDoorReaders();

            // A row is added only for KT1C90X, KT1C90X_ATS or KT2C90X and only while rowCount is
            // below the cap. Clicks on other types add nothing.
            bool odd = (deviceType == KTTypes.KT1C90X || deviceType == KTTypes.KT1C90X_ATS) && rowCount < maxReaderCount;
            bool even = (deviceType == KTTypes.KT2C90X ) && rowCount < maxReaderCount;

            if (odd || even)
            {
                AddOSDPReaderRow();
            }

            // This check runs after the possible add, so the click that fills the last slot
            // disables the button.
            if (rowCount == maxReaderCount)
            {
                viewModel.IsAddButtonEnabled = false;
            }
        }

        private void CreateOSDPReaderRow(OSDPReaderRowViewModel rvm)
        {
            rowCount++;

            // Each row control is tagged with the controller field model's Id as its OwnerId.
            var rowControl = CreateControl(() =>
            {
                var control = new OSDPReaderRowControl(rvm)
                {
                    OwnerId = controllerViewModel.ControllerFieldModel.Id
                };

                return control;
            });

            // Four cells are added (address, serial number, door, remove button), matching the
            // four header columns, where the last column has no title.
            rowTable.Add(rowControl.AddressPanel, rowControl.SerialNumberPanel, rowControl.DoorPanel, rowControl.RemoveButton);

            // The handler captures rvm, so a confirmed delete removes exactly this row's model and
            // view model.
            rowControl.Row_Removed += (o, arg) =>
            {
                const ENWindowResult result = ENWindowResult.OK;

                // Nothing changes unless the confirmation dialog returns OK.
                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null,
                        SR.DeleteModule,
                        SR.DoYouWantToDeleteThisModule,
                        true).WindowResult ==
                    result)
                {
                    View.IsBusy = true;

                    controllerViewModel.ControllerModel.ModuleOSDPItems.Remove(rvm.ModuleOSDPItemModel);
                    controllerViewModel.TrackedOsdpModuleItemModels.Remove(rvm.ModuleOSDPItemModel);

                    viewModel.OSDPReaderRowViewModelList.Remove(rvm);

                    // The cast relies on the clicked node sitting two levels below its CTableRow.
                    // The row is then removed from whatever section holds it.
                    CTableRow rowToRemove = (CTableRow)arg.TargetNode.ParentNode.ParentNode;
                    ((CTableSection)rowToRemove.ParentNode).Remove(rowToRemove);

                    rowCount--;

                    if (rowCount == 0)
                    {
                        rowTable.Visibility = ENVisibility.Collapsed;
                    }

                    // Deleting a row always frees a slot below the cap, so the button is
                    // re-enabled without checking the count.
                    viewModel.IsAddButtonEnabled = true;
                    View.IsBusy = false;
                }
            };
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            rowTable = new CTable
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };
            rowTable.AddUserClass("ControllerOSDPReaderRowContainer");
            // The null entry leaves the remove-button column without a title.
            rowTable.Header.Add(SR.Address, SR.SerialNumber, SR.Door, null);

            mainPanel = new NStackPanel()
            {
                FitMode = ENStackFitMode.Equal,
                Direction = ENHVDirection.LeftToRight
            };

            mainPanel.AddUserClass("ControllerIoSmartReader");

            addButton = new NButton(SR.Add);

            InitializeOSDPReaderRows();

            mainPanel.Add(rowTable);
            mainPanel.Add(addButton);

            // Setting this flag makes OnLayoutUpdated run, and that method aligns the add button.
            AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();

            // While the table shows, the add button is indented by the table's X. When the table
            // is collapsed, the margin is zero.
            addButton.Margins = rowTable.Visibility == ENVisibility.Visible
                ? new NMargins(rowTable.X, 0, 0, 0)
                : NMargins.Zero;
        }

        private void InitializeOSDPReaderRows()
        {
            var deviceType = controllerViewModel.ControllerModel.KtType;
            var maxReaderCount = controllerViewModel.GetMaxDoorReaders();

            bool odd = (deviceType == KTTypes.KT1C90X || deviceType == KTTypes.KT1C90X_ATS) && viewModel.OSDPReaderRowViewModelList.Count < maxReaderCount;
            bool even = (deviceType == KTTypes.KT2C90X) && viewModel.OSDPReaderRowViewModelList.Count < maxReaderCount;

            // This is the same rule as in AddButton_Click, but it counts list entries because
            // rowCount is still 0 at this point.
            viewModel.IsAddButtonEnabled = odd || even;

            // For any other KtType, rows are not built, even though their view models stay in the
            // list.
            if (deviceType == KTTypes.KT1C90X || deviceType == KTTypes.KT1C90X_ATS || deviceType == KTTypes.KT2C90X)
            {
                viewModel.OSDPReaderRowViewModelList.ForEach(rvm => CreateOSDPReaderRow(rvm));
            }

            if (viewModel.OSDPReaderRowViewModelList.Count == 0)
            {
                rowTable.Visibility = ENVisibility.Collapsed;
            }
        }
    }
}
