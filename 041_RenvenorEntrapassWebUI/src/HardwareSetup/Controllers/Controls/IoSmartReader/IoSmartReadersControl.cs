/*
 * Shows the I/O smart reader modules of one controller as a table of editable rows with an Add
 * button. It keeps three collections in step: the controller model's ModuleItems, the controller
 * view model's TrackedModuleItemModels, and this tab's row view model list. Rows come from the
 * already loaded list at construction or from the Add button. They are removed one at a time
 * through each row's confirmed Row_Removed event, or all at once when Resume finds the reader
 * option deselected. The rowCount field, compared with GetMaxDoorReaders, decides when Add is
 * enabled, and the table collapses whenever no rows remain.
 */
using System;
using System.Collections.Generic;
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
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.IoSmartReader
{
    public class IoSmartReadersControl : ControlBase
    {
        private readonly IoSmartReadersViewModel viewModel;
        private ControllerViewModel controllerViewModel;
        /// <summary>
        /// Number of rows currently in rowTable, raised in CreateIoSmartReaderRow and lowered on
        /// removal. Resume uses it as the index bound into the row list, so it is expected to match
        /// that list's count.
        /// </summary>
        private int rowCount;
        private const int MaxOrdinal = 5;

        // WIDGETS
        private NStackPanel mainPanel;
        private CTable rowTable;
        private CH5Label serialNumberLabel;
        private CH5Label doorLabel;
        private CH5Label keypadLabel;
        private CH5Label terminalLabel;

        private NButton addButton;

        /// <summary>
        /// Components are built before bindings because InitializeBindings attaches to addButton,
        /// which InitializeComponents creates. Building the components also draws rows for the list
        /// the view model already loaded.
        /// </summary>
        public IoSmartReadersControl(ControllerViewModel controllerViewModel)
        {
            this.controllerViewModel = controllerViewModel;
            this.viewModel = this.controllerViewModel.IoSmartReadersViewModel.Value;
            this.InitializeComponents();
            this.InitializeBindings();
        }

        public override void Created()
        {
            base.Created();
        }

        /// <summary>
        /// Only acts when the owning view is a ControllerView. If the reader option is selected,
        /// Add is enabled only while the row list is below the reader limit. If it is not selected,
        /// every row and its module item is discarded and Add is turned off.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);
            if (this.View is ControllerView controllerView)
            {
                if (controllerView.IsIoSmartReaderSelected)
                {
                    viewModel.IsAddButtonEnabled = viewModel.IoSmartReaderRowViewModelList.Count < this.controllerViewModel.GetMaxDoorReaders();
                }
                else
                {
                    // Remove all rows
                    for (var i = rowCount - 1; i > -1; i--)
                    {
                        // Walks from the last index down so that each RemoveAt on the table body
                        // and on the list leaves the indexes still to visit unchanged. Body row i
                        // is assumed to hold list entry i. Example: with 3 rows it removes index
                        // 2, then 1, then 0.
                        var rvm = viewModel.IoSmartReaderRowViewModelList[i];
                        this.controllerViewModel.ControllerModel.ModuleItems.Remove(rvm.ModuleItemModel);
                        this.controllerViewModel.TrackedModuleItemModels.Remove(rvm.ModuleItemModel);
                        this.rowTable.Body.RemoveAt(i);
                        viewModel.IoSmartReaderRowViewModelList.RemoveAt(i);
                    }

                    this.rowCount = 0;
                    this.rowTable.Visibility = ENVisibility.Collapsed;
                    viewModel.IsAddButtonEnabled = false;
                }
            }
        }

        /// <summary>
        /// Creates a blank module item (class DoorIOExpanded, type None, both terminals disabled)
        /// and registers it in both controller collections and in the row list before drawing its
        /// row. The row's door choices are the controller's doors in the Enabled state.
        /// </summary>
        public void AddSmartReaderRow()
        {
            View.IsBusy = true;

            var moduleItem = new ModuleItemModel
            {
                ModuleClass = (int)ModuleClass.DoorIOExpanded,
                ModuleType = (int)ModuleType.None,
                ModuleTerminal1Usage = (int)ModuleTerminal1Usage.Disabled,
                ModuleTerminal2Usage = (int)ModuleTerminal2Usage.Disabled,
            };

            var rvm = new IoSmartReaderRowViewModel(moduleItem)
            {
                Doors = this.controllerViewModel.Doors.Where(x => x.State == StateType.Enabled)
            };

            this.controllerViewModel.TrackedModuleItemModels.Add(moduleItem);
            this.controllerViewModel.ControllerModel.ModuleItems.Add(moduleItem);
            viewModel.IoSmartReaderRowViewModelList.Add(rvm);
            this.CreateIoSmartReaderRow(rvm);

            // Made visible here because the table is collapsed while empty and this may be its
            // first row.
            this.rowTable.Visibility = ENVisibility.Visible;

            View.IsBusy = false;
        }

        private void InitializeBindings()
        {
            this.Binding<IoSmartReadersViewModel, bool>(viewModel, vm => vm.IsAddButtonEnabled)
                .On(this.addButton, w => w.Enabled)
                .OneWay();

            this.addButton.Click += this.AddButton_Click;
        }

        private void AddButton_Click(NEventArgs arg)
        {
            var ktype = this.controllerViewModel.ControllerModel.KtType;
            var maxDoorReaders = this.controllerViewModel.GetMaxDoorReaders();
            // Only the models that get this tab (ControllerViewModel) may get new rows, and only
            // while below the model's reader limit; other models ignore the click.
            if ((ktype == KTTypes.KT1C90X || ktype == KTTypes.KT1C90X_ATS || ktype == KTTypes.KT2C90X) && this.rowCount < maxDoorReaders ||
                ktype == KTTypes.KT1C95X && this.rowCount < maxDoorReaders)
                this.AddSmartReaderRow();

            // Checked after the possible add so the button turns off once the limit is reached.
            // Example: max 2 and rowCount 1, the click adds a row, rowCount becomes 2 and Add is
            // disabled.
            if (this.rowCount == maxDoorReaders)
            {
                viewModel.IsAddButtonEnabled = false;
            }
        }

        /// <summary>
        /// Increments rowCount and adds the row control's six widgets as one table row, in header
        /// order: serial number, door, keypad, the two terminal panels under the two-column
        /// Terminal header, then the remove button.
        /// </summary>
        private void CreateIoSmartReaderRow(IoSmartReaderRowViewModel rvm)
        {
            this.rowCount++;

            var doorsReaderRow = this.CreateControl(() => new IoSmartReaderRowControl(rvm)
            {
                OwnerId = controllerViewModel.ControllerFieldModel.Id
            });
            this.rowTable.Add(doorsReaderRow.SerialNumberPanel, doorsReaderRow.DoorPanel, doorsReaderRow.KeyPadCheckBox, doorsReaderRow.TerminalI1Panel, doorsReaderRow.TerminalIo2Panel, doorsReaderRow.RemoveButton);
            doorsReaderRow.Row_Removed += (o, arg) =>
            {
                // Nothing is changed unless the user confirms with OK.
                if (ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteModule, SR.DoYouWantToDeleteThisModule, true)
                        .WindowResult == ENWindowResult.OK)
                {
                    View.IsBusy = true;
                    this.controllerViewModel.ControllerModel.ModuleItems.Remove(rvm.ModuleItemModel);
                    this.controllerViewModel.TrackedModuleItemModels.Remove(rvm.ModuleItemModel);
                    viewModel.IoSmartReaderRowViewModelList.Remove(rvm);
                    // The event target is the remove button; its parent's parent is taken as the
                    // table row, which is then removed from its section.
                    var tr = (CTableRow)arg.TargetNode.ParentNode.ParentNode;
                    ((CTableSection)tr.ParentNode).Remove(tr);
                    this.rowCount--;
                    if (this.rowCount == 0)
                    {
                        this.rowTable.Visibility = ENVisibility.Collapsed;
                    }

                    // A slot has just been freed, so Add is turned back on.
                    viewModel.IsAddButtonEnabled = true;

                    View.IsBusy = false;
                }
            };
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            this.rowTable = new CTable
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };

            this.rowTable.AddUserClass("ControllerIoSmartReaderRowContainer");
            // Five header entries cover six columns: Terminal spans two, and the null entry stands
            // over the remove button column.
            this.rowTable.Header.Add(SR.SerialNumber, SR.Door, SR.Keypad, new CTableCell(SR.Terminal)
            {
                ColumnSpan = 2
            }, null);

            this.mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FitMode = ENStackFitMode.MinorOnly
            };

            this.mainPanel.AddUserClass("ControllerIoSmartReader");

            this.addButton = new NButton(SR.Add);

            this.InitializeSmartReaderRows();

            this.mainPanel.Add(this.rowTable);
            this.mainPanel.Add(this.addButton);

            this.AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            // Gives Add a left margin equal to the table's X while the table is visible, and no
            // margin while it is collapsed.
            this.addButton.Margins = this.rowTable.Visibility == ENVisibility.Visible ?
                new NMargins(this.rowTable.X, 0, 0, 0) :
                NMargins.Zero;
        }

        /// <summary>
        /// Add is enabled only for KT1C90X, KT1C90X_ATS, KT2C90X and KT1C95X, and only while the
        /// loaded list is below GetMaxDoorReaders. Rows are drawn only for those same types, and
        /// the table is collapsed when the list is empty.
        /// </summary>
        private void InitializeSmartReaderRows()
        {
            var ktype = this.controllerViewModel.ControllerModel.KtType;
            var maxDoorReaders = this.controllerViewModel.GetMaxDoorReaders();
            viewModel.IsAddButtonEnabled = (ktype == KTTypes.KT1C90X || ktype == KTTypes.KT1C90X_ATS || ktype == KTTypes.KT2C90X) && viewModel.IoSmartReaderRowViewModelList.Count < maxDoorReaders ||
                           (ktype == KTTypes.KT1C95X && viewModel.IoSmartReaderRowViewModelList.Count < maxDoorReaders);

            if (ktype == KTTypes.KT1C90X || ktype == KTTypes.KT1C90X_ATS || ktype == KTTypes.KT1C95X ||
                ktype == KTTypes.KT2C90X)
            {
                viewModel.IoSmartReaderRowViewModelList.ForEach(rvm => this.CreateIoSmartReaderRow(rvm));
            }

            if (viewModel.IoSmartReaderRowViewModelList.Count == 0)
            {
                this.rowTable.Visibility = ENVisibility.Collapsed;
            }
        }
    }
}
