/*
 * Builds the wireless lock section of a controller editor: a table with one row per license door,
 * a footer showing license counts, and an Add button. The constructor takes the shared
 * WirelessLockViewModel from the controller view model, builds the widgets, and then binds
 * view-model properties to them. Adding or removing a row changes several things together: the
 * controller model's LicenseDoors (and LicenseDoorsToDelete on removal), the view model's row
 * list, the table, and rowCount. The Add button's enabled state is recomputed at start-up, on
 * Resume, and after each add or removal.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock
{
    public class WirelessLockControl : ControlBase
    {
        /// <summary>
        /// The same instance held by the controller view model, so rows added or removed here show
        /// up in its row list too.
        /// </summary>
        private readonly WirelessLockViewModel viewModel;
        private ControllerViewModel controllerViewModel;
        /// <summary>
        /// Counts the rows currently in the table. It goes up in CreateWirelessLockRow, down on a
        /// confirmed removal, and the Add handler compares it with LicensesUsedTotal.
        /// </summary>
        private int rowCount = 0;
        /// <summary>
        /// Fallback row limits per controller type, used only when the controller model's
        /// NumberOfLicenseDoor has no value.
        /// </summary>
        private int maxKT400Readers = 8;
        private int maxKTTWOReaders = 8;  //KTTwo
        private int maxKTOneReaders = 2;
        private int deviceNumberIndex = 8;
        private const int MaxOrdinal = 0x07;

        private NStackPanel mainPanel;
        private CTable rowTable;
        private CH5Label deviceIdLabel,
                         primaryDescriptionLabel,
                         secondaryDescriptionLabel,
                         contactLabel,
                         rexLabel,
                         wirelessLockLabel,
                         removeLabel;

        private NButton addButton;
        private NStackPanel footerPanel;
        private CTableCell footerCell;

        private NPairBox licenseUsedPairBox;
        private NStackPanel licenseUsedPanel;
        private CH5Label licenseUsedTitleLabel;
        private CH5Label licenseUsedValueLabel;
        private CH5Label licenseUsedOfLabel;
        private CH5Label licenseUsedTotalLabel;

        private NPairBox availableToUnlockPairBox;
        private NStackPanel availableToUnlockPanel;
        private CH5Label availableToUnlockTitleLabel;
        private CH5Label availableToUnlockValueLabel;
        private CH5Label availableToUnlockOfLabel;
        private CH5Label availableToUnlockTotalLabel;

        public WirelessLockControl(ControllerViewModel controllerViewModel)
        {
            this.controllerViewModel = controllerViewModel;
            // The cast expects WirelessLockViewModel.Value to hold a WirelessLockViewModel; any
            // other type throws InvalidCastException.
            viewModel = (WirelessLockViewModel)this.controllerViewModel.WirelessLockViewModel.Value;

            // Must run before SetBindings, because the bindings target the button, panels and
            // labels created here.
            InitializeComponents();
            SetBindings();
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            var editbaleNumberOfLicenses = 0;
            // The Add button is recomputed only when the host view is a ControllerView. The limit
            // is NumberOfLicenseDoor when set, otherwise the type's fallback; for example, a KTOne
            // with no value gets a limit of 2, so two rows disable the button.
            if (View is ControllerView)
            {
                if (controllerViewModel.ControllerModel.KtType != null)
                {
                    switch (controllerViewModel.ControllerModel.KtType.Value)
                    {
                        case KTTypes.KTFour:

                            editbaleNumberOfLicenses = controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKT400Readers;
                            break;

                        case KTTypes.KTOne:
                            editbaleNumberOfLicenses = controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKTOneReaders;
                            break;

                        case KTTypes.KTTWO:
                            editbaleNumberOfLicenses = controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKTTWOReaders;
                            break;

                        // Any other type, and a null KtType, keep the limit at 0, so even an empty
                        // list disables the button.
                        default:
                            editbaleNumberOfLicenses = 0;
                            break;
                    }
                }
                viewModel.IsAddButtonEnabled = (viewModel.WirelessLockRowViewModelList.Count < editbaleNumberOfLicenses);
            }
        }

        /// <summary>
        /// Tries the strings "9" through "16" in order and returns the first one no row uses as its
        /// LicenseDoorNumber. For example, rows "9", "10" and "12" give "11". If all eight are
        /// taken, it returns "9". The match is by exact string, so "09" does not block "9".
        /// </summary>
        private string GetNextDeviceNumber()
        {
            int maxDeviceNumber = 9;
            string[] deviceNmbers = new string[8];
            for (int index = 0; index < 8; index++)
            {
                deviceNmbers[index] = string.Format("{0}", maxDeviceNumber + index);
            }

            foreach (var deviceNumber in deviceNmbers)
            {
                if (viewModel.WirelessLockRowViewModelList.All(x => x.LicenseDoorItemModel.LicenseDoorNumber != deviceNumber))
                {
                    return deviceNumber;
                }
            }

            return maxDeviceNumber.ToString();
        }

        /// <summary>
        /// Marks the view busy while a new license door is created, registered and shown as a table
        /// row.
        /// </summary>
        public void AddWirelessLockRow()
        {
            View.IsBusy = true;
            var doorNumber = GetNextDeviceNumber();
            // Descriptions are the controller's names plus a door suffix, cut to at most 100
            // characters. For example, PrimaryName "Lobby" with door "11" gives "Lobby Door # 11".
            // Contact and Rex start at 1.
            var licenseDoor = new LicenseDoorItemModel
            {
                LicenseDoorNumber = doorNumber,
                LicenseDoorPrimaryDescription = (controllerViewModel.ControllerModel.PrimaryName + " Door # " + doorNumber).Substring(0, Math.Min((controllerViewModel.ControllerModel.PrimaryName + " Door # " + doorNumber).Length, 100)),
                LicenseDoorSecondaryDescription = (controllerViewModel.ControllerModel.SecondaryName + " Porte # " + doorNumber).Substring(0, Math.Min((controllerViewModel.ControllerModel.SecondaryName + " Porte # " + doorNumber).Length, 100)),
                LicenseDoorContact = 1,
                LicenseDoorRex = 1,
                LicenseDoorFormatValue = "000"
            };
            var rvm = new WirelessLockRowViewModel(licenseDoor);
            // The door goes into both the controller model and the row list before its widgets are
            // built. CreateWirelessLockRow then increments rowCount.
            controllerViewModel.ControllerModel.LicenseDoors.Add(licenseDoor);
            viewModel.WirelessLockRowViewModelList.Add(rvm);
            CreateWirelessLockRow(rvm);
            // Shows the table again in case it was collapsed while it had no rows.
            rowTable.Visibility = ENVisibility.Visible;
            View.IsBusy = false;
        }

        private void SetBindings()
        {
            //Add Button
            Binding<WirelessLockViewModel, bool>(viewModel, vm => vm.IsAddButtonEnabled).On(addButton, w => w.Enabled).OneWay(true);
            addButton.Click += AddButton_Click;

            // The footer and the whole section are shown or collapsed through the
            // boolean-to-visibility converter.
            Binding<WirelessLockViewModel, bool>(viewModel, vm => vm.IsLicenseSummaryVisible).On(footerPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false).OneWay(true);

            Binding<WirelessLockViewModel, bool>(viewModel, vm => vm.IsWirelessLockGridVisible).On(mainPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false).OneWay(true);
            // The "used" value shows the row list's count; the totals come from the view model's
            // computed getters.
            Binding<WirelessLockViewModel, int>(viewModel, vm => vm.WirelessLockRowViewModelList.Count).On(licenseUsedValueLabel, w => w.Text)
                .OneWay(true);
            Binding<WirelessLockViewModel, int>(viewModel, vm => vm.LicensesUsedTotal).On(licenseUsedTotalLabel, w => w.Text)
                .OneWay(true);
            Binding<WirelessLockViewModel, int>(viewModel, vm => vm.AvailableToUnlockValue).On(availableToUnlockValueLabel, w => w.Text)
                .OneWay(true);
            Binding<WirelessLockViewModel, int>(viewModel, vm => vm.AvailableToUnlockTotal).On(availableToUnlockTotalLabel, w => w.Text)
                .OneWay(true);
        }

        private void AddButton_Click(NEventArgs arg)
        {
            //Ability to add new wireless Lock Row
            var tempKTType = controllerViewModel.ControllerModel.KtType;
            // The limit is LicensesUsedTotal, that is, the controller view model's
            // GetMaxWirelessLocks, not the per-type limit used in Resume.
            var maxWirelessLock = viewModel.LicensesUsedTotal;
            // A row is added only for the KTFour, Wireless, KTTWO or KTOne types while rowCount is
            // below the limit; for any other type the click adds nothing.
            if (((tempKTType == KTTypes.KTFour || tempKTType == KTTypes.Wireless || tempKTType == KTTypes.KTTWO) && rowCount < maxWirelessLock) ||
                (tempKTType == KTTypes.KTOne && rowCount < maxWirelessLock))
            {
                AddWirelessLockRow();
            }

            //Disable add button if max has been reached 
            if (rowCount == maxWirelessLock)
            {
                // The button is disabled only when the count lands exactly on the limit. For
                // example, with a limit of 4, clicking with 3 rows adds the fourth and disables
                // the button.
                viewModel.IsAddButtonEnabled = false;
            }
        }

        private void CreateWirelessLockRow(WirelessLockRowViewModel rvm)
        {
            // Runs both for rows loaded at start-up and for newly added rows, so rowCount stays
            // equal to the number of table rows.
            rowCount++;
            WirelessLockRowControl wirelessLockRow = this.CreateControl(() =>
            {
                WirelessLockRowControl src = new WirelessLockRowControl(rvm);
                // Each row control gets the controller field model's Id as its OwnerId.
                src.OwnerId = controllerViewModel.ControllerFieldModel.Id;
                return src;
            });

            // Seven cells in the same order as the header; the last, unlabeled column holds the
            // remove control.
            rowTable.Add(wirelessLockRow.DeviceNumberPanel,
                wirelessLockRow.PrimaryDescriptionPanel,
                wirelessLockRow.SecondaryDescriptionPanel,
                wirelessLockRow.ContactPanel,
                wirelessLockRow.RexPanel,
                wirelessLockRow.WirelessLockIdPanel,
                wirelessLockRow.RemovePanel);

            //Remove
            wirelessLockRow.Row_Removed += delegate (object o, NEventArgs arg)
            {
                // Nothing changes unless the user answers OK.
                var result = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteWirelessLock, SR.DeleteWirelessLockConfirmation);
                // On OK, the row is taken out of the model, the delete list, the row list and the
                // table, in that order.
                if (result.WindowResult == ENWindowResult.OK)
                {
                    View.IsBusy = true;
                    controllerViewModel.ControllerModel.LicenseDoors.Remove(rvm.LicenseDoorItemModel);
                    // The door's Id is queued in LicenseDoorsToDelete, separately from removing
                    // the door from LicenseDoors.
                    controllerViewModel.ControllerModel.LicenseDoorsToDelete.Add(new LicenseDoorToDeleteModel { DoorId = rvm.LicenseDoorItemModel.LicenseDoorId });
                    viewModel.WirelessLockRowViewModelList.Remove(rvm);
                    // The cast expects the remove event's target to sit two levels below its
                    // CTableRow; that row is then removed from its parent section.
                    var row = (CTableRow)arg.TargetNode.ParentNode.ParentNode;
                    ((CTableSection)row.ParentNode).Remove(row);
                    rowCount--;
                    if (rowCount == 0)
                    {
                        // Collapses the empty table, matching the start-up state when there are no
                        // rows.
                        rowTable.Visibility = ENVisibility.Collapsed;
                    }
                    // A removal always frees a slot, so the button is re-enabled without checking
                    // the limit again.
                    viewModel.IsAddButtonEnabled = true;
                    View.IsBusy = false;
                }

            };
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Order matters: the table and button must exist before the rows are loaded into the
        /// table, and the footer must exist before it is added to the panel and bound.
        /// </summary>
        private void InitializeComponents()
        {
            //Table
            //Add Class
            rowTable = new CTable { VerticalPlacement = ENVerticalPlacement.Top };
            rowTable.AddUserClass("ControllerIoSmartReaderRowContainer");

            //Setup Headers
            rowTable.Header.Add(SR.Device,
                SR.PrimaryDescription,
                SR.SecondaryDescription,
                SR.Contact,
                SR.Rex,
                SR.ID,
                null);

            //Panel
            mainPanel = new NStackPanel() { Direction = ENHVDirection.TopToBottom };
            mainPanel.AddUserClass("ControllerIoSmartReader");

            addButton = new NButton(SR.Add);

            InitializeWirelessLockRows();

            InitializeFooter();

            mainPanel.Add(rowTable);
            mainPanel.Add(footerPanel);
            mainPanel.Add(addButton);

            AttachToLayoutUpdate = true;
        }

        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            // While the table is visible, the Add button is indented to the table's X position;
            // when the table is collapsed, it sits flush left.
            addButton.Margins = rowTable.Visibility == ENVisibility.Visible ? new NMargins(rowTable.X, 0, 0, 0) : NMargins.Zero;
        }

        /// <summary>
        /// Sets the initial Add state. It is true for KTFour or Wireless, KTOne and KTTWO when the
        /// row count is below NumberOfLicenseDoor, or else the fallback of 8, 2 or 8. For example,
        /// a KTFour with no value and 3 rows gives 3 &lt; 8, so the button is enabled.
        /// </summary>
        private void InitializeWirelessLockRows()
        {
            bool isKTFourOrWireless = controllerViewModel.ControllerModel.KtType == KTTypes.KTFour ||
                controllerViewModel.ControllerModel.KtType == KTTypes.Wireless;

            bool isKTOne = controllerViewModel.ControllerModel.KtType == KTTypes.KTOne;

            bool isKTTwo = controllerViewModel.ControllerModel.KtType == KTTypes.KTTWO;

            bool addReaders = isKTFourOrWireless &&
                viewModel.WirelessLockRowViewModelList.Count < (controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKT400Readers);

            bool addReadersValueForKTOne = isKTOne && viewModel.WirelessLockRowViewModelList.Count < (controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKTOneReaders);

            bool addReadersValueForKTTwo = isKTTwo && viewModel.WirelessLockRowViewModelList.Count < (controllerViewModel.ControllerModel.NumberOfLicenseDoor.HasValue ? controllerViewModel.ControllerModel.NumberOfLicenseDoor.Value : maxKTTWOReaders);

            viewModel.IsAddButtonEnabled = addReaders || addReadersValueForKTOne || addReadersValueForKTTwo;

            // Table rows are built only for these four types. For other types the list keeps its
            // items, and the table is collapsed only if the list is empty.
            if (isKTFourOrWireless || isKTOne || isKTTwo)
            {
                viewModel.WirelessLockRowViewModelList.ForEach(rvm =>
                {
                    CreateWirelessLockRow(rvm);
                });
            }

            if (viewModel.WirelessLockRowViewModelList.Count == 0)
            {
                rowTable.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds two "title: value of total" pairs. The value and total labels have no text until
        /// SetBindings fills them.
        /// </summary>
        private void InitializeFooter()
        {
            //Main Footer Panel
            footerPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            footerPanel.UserClass = "WirelessLockFooterPanel";

            //License Used
            licenseUsedPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            licenseUsedTitleLabel = new CH5Label(SR.LicensesUsed + SR.ColonCharacter);
            licenseUsedValueLabel = new CH5Label { UserClass = "WirelessLockFooterGrayLabelRule" };
            licenseUsedOfLabel = new CH5Label(SR.Of) { UserClass = "WirelessLockFooterGrayLabelRule" };
            licenseUsedTotalLabel = new CH5Label { UserClass = "WirelessLockFooterGrayLabelRule" };

            licenseUsedPanel.Add(licenseUsedValueLabel);
            licenseUsedPanel.Add(licenseUsedOfLabel);
            licenseUsedPanel.Add(licenseUsedTotalLabel);

            licenseUsedPairBox = new NPairBox(licenseUsedTitleLabel, licenseUsedPanel);

            //Available To Unlock
            availableToUnlockPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            availableToUnlockTitleLabel = new CH5Label(SR.AvailableToUnlock + SR.ColonCharacter);
            availableToUnlockValueLabel = new CH5Label { UserClass = "WirelessLockFooterGrayLabelRule" };
            availableToUnlockOfLabel = new CH5Label(SR.Of) { UserClass = "WirelessLockFooterGrayLabelRule" };
            availableToUnlockTotalLabel = new CH5Label { UserClass = "WirelessLockFooterGrayLabelRule" };

            availableToUnlockPanel.Add(availableToUnlockValueLabel);
            availableToUnlockPanel.Add(availableToUnlockOfLabel);
            availableToUnlockPanel.Add(availableToUnlockTotalLabel);

            availableToUnlockPairBox = new NPairBox(availableToUnlockTitleLabel, availableToUnlockPanel);

            footerPanel.Add(licenseUsedPairBox);
            footerPanel.Add(availableToUnlockPairBox);
        }
    }
}
