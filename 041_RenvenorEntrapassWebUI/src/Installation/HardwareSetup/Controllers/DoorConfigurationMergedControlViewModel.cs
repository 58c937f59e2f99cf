/*
 * Holds the editable settings of a two-door (left/right) controller door configuration as
 * change-notifying properties, each stored and read through the base class's
 * GetProperty/SetProperty by property name. Changing IsDoorContactEnabled or IsRexContactEnabled
 * also raises a change notification for DoorImage, so anything bound to DoorImage re-reads it.
 */
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorConfigurationMergedControlViewModel : ViewModelBase, IDoorConfiguration
    {
        public bool IsExitReaderEnabled
        {
            // This getter passes true to GetProperty, unlike every other getter in the class,
            // which passes nothing.
            get { return GetProperty<bool>(true); }
            set { SetProperty(value); }
        }

        public string LeftPrimaryName {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        
        public string RightPrimaryName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string LeftSecondaryName {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string RightSecondaryName {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public bool LeftFailMode {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        public bool RightFailMode {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }
        public string LeftIoSmartSerial {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string RightIoSmartSerial
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public bool IsDoorContactEnabled
        {
            get { return GetProperty<bool>(); }
            set
            {
                SetProperty(value);
                // DoorImage's own stored value is not changed here; only the notification fires,
                // so bindings on it refresh.
                OnPropertyChanged(nameof(DoorImage));
            }
        }
        public bool IsRexContactEnabled
        {
            get { return GetProperty<bool>(); }
            set
            {
                SetProperty(value);
                // This mirrors the door-contact setter and refreshes the same DoorImage bindings.
                OnPropertyChanged(nameof(DoorImage));
            }
        }
        /// <summary>
        /// This is set directly only through its own setter; the two contact setters above just
        /// re-announce it.
        /// </summary>
        public bool DoorImage { 
            get { return GetProperty<bool>(); }
            set
            {
                SetProperty(value);
            }
        }
    }
}
