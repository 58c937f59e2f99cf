/*
 * Wraps one LicenseDoorItemModel for a wireless lock row and turns its nullable integer contact
 * and REX fields into booleans for checkboxes; IsVisible starts true.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.WirelessLock
{
    public class WirelessLockRowViewModel : ViewModelBase
    {
        private int deviceIndex = 9;

        public WirelessLockRowViewModel(LicenseDoorItemModel model)
        {
            LicenseDoorItemModel = model;
            IsVisible = true;
        }

        public LicenseDoorItemModel LicenseDoorItemModel { get; set; }

        public int OwnerId { get; set; }

        public bool ToDelete { get; set; }

        public bool IsVisible
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsContact
        {
            get
            {
                // The result comes from the model: null, 0 or a negative value gives false, and
                // any positive value gives true.
                GetProperty<bool>();

                if (LicenseDoorItemModel.LicenseDoorContact.HasValue)
                {
                    if (LicenseDoorItemModel.LicenseDoorContact.Value > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            set
            {
                SetProperty(value);
                // Only 1 or 0 is written back, so a stored 5 reads as true and is saved as 1 once
                // the box is set.
                LicenseDoorItemModel.LicenseDoorContact = value ? 1 : 0;
            }
        }

        public bool IsRex
        {
            get
            {
                // The same rule applies to LicenseDoorRex: only a positive value reads as true.
                GetProperty<bool>();

                if (LicenseDoorItemModel.LicenseDoorRex.HasValue)
                {
                    if (LicenseDoorItemModel.LicenseDoorRex.Value > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            set
            {
                SetProperty(value);
                LicenseDoorItemModel.LicenseDoorRex = value ? 1 : 0;
            }
        }
    }
}
