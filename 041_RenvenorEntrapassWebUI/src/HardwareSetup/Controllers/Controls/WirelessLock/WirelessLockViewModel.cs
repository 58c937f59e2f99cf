/*
 * Holds the row view models and display values for the wireless lock section of a controller. The
 * constructor wraps license doors from the controller model in WirelessLockRowViewModel items, and
 * the control then adds and removes items directly. IsAddButtonEnabled is stored and set by the
 * control; the other properties' getters return values computed from the controller model or the
 * current operator.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock
{
    public class WirelessLockViewModel : ViewModelBase
    {
        ControllerViewModel viewModel;
        public WirelessLockViewModel(ControllerViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.WirelessLockRowViewModelList = new List<WirelessLockRowViewModel>();
            this.viewModel.ControllerModel.LicenseDoors.ForEach(m =>
            {
                // Doors with a null or blank number are skipped, so the row list can be shorter
                // than LicenseDoors.
                if (!string.IsNullOrWhiteSpace(m.LicenseDoorNumber))
                {
                    this.WirelessLockRowViewModelList.Add(new WirelessLockRowViewModel(m));
                }
            });
        }

        public List<WirelessLockRowViewModel> WirelessLockRowViewModelList { get; set; }

        public bool IsAddButtonEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool IsLicenseSummaryVisible
        {
            get
            {
                var summaryIsVisible = GetProperty<bool>();
                // True when the operator's Hattrix is false or null and the controller has at
                // least one license door, including doors skipped from the row list.
                return ApplicationContext.SmartService.Operator.Hattrix != true && viewModel.ControllerModel.LicenseDoors.Any();
            }
            set { SetProperty(value); }
        }

        public bool IsWirelessLockGridVisible
        {
            get
            {
                var isGridVisible = GetProperty<bool>();
                return WirelessLockRowViewModelList.Any();
            }
            set { SetProperty(value); }
        }

        public int LicensesUsedTotal
        {
            get
            {
                var licenseTotal = GetProperty<int>();
                // The same limit the Add handler checks rowCount against.
                return viewModel.GetMaxWirelessLocks();
            }
            set { SetProperty(value); }
        }

        public int AvailableToUnlockValue
        {
            get
            {
                var availableToUnlock = GetProperty<int>();
                // Missing values on the controller model are shown as 0.
                return viewModel.ControllerModel.NumberOfLicenseDoorAvailable.GetValueOrDefault(0);
            }
            set { SetProperty(value); }
        }

        public int AvailableToUnlockTotal
        {
            get
            {
                var availableTotal = GetProperty<int>();
                return viewModel.ControllerModel.NumberOfLicenseDoorMaximum.GetValueOrDefault(0);
            }
            set { SetProperty(value); }
        }
    }
}
