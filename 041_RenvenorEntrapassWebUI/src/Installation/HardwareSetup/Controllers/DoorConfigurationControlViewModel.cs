/*
 * Holds a door's configuration for data binding and implements IDoorConfiguration, storing most
 * values through the base class's GetProperty and SetProperty helpers. Setting any of the three
 * enable flags also raises a change notification for DoorImage, so views bound to DoorImage
 * re-read it.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorConfigurationControlViewModel : ViewModelBase,IDoorConfiguration
    {
        public string PrimaryName { get => GetProperty<string>(); set => SetProperty(value); }
        public string SecondaryName { get => GetProperty<string>(); set => SetProperty(value); }
        /// <summary>
        /// After storing the value, the setter raises a DoorImage notification so bindings on
        /// DoorImage refresh when this flag changes.
        /// </summary>
        public bool IsExitReaderEnabled { get => GetProperty<bool>(); set
            {
                SetProperty(value);
                OnPropertyChanged("DoorImage");
            }
        }
        /// <summary>
        /// Passes true to GetProperty, unlike IsExitReaderEnabled, and also raises the DoorImage
        /// notification on set.
        /// </summary>
        public bool IsDoorContactEnabled { get => GetProperty<bool>(true); set
            {
                SetProperty(value);
                OnPropertyChanged("DoorImage");
            }
        }
        public bool IsRexContactEnabled { get => GetProperty<bool>(true); set
            {
                SetProperty(value);
                OnPropertyChanged("DoorImage");
            }
        }
        public bool DoorImage { get => GetProperty<bool>(); set => SetProperty(value); }

        /// <summary>
        /// A plain auto-property that bypasses SetProperty, so assigning it raises no change
        /// notification from this class.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> Address { get  ; set  ; }
        public int SelectedAddressIndex { get => GetProperty<int>(); set => SetProperty(value); }
        public int SelectedCommunicationProtocolIndex { get => GetProperty<int>(); set => SetProperty(value); }
        public KTTypes ControllerType { get => GetProperty<KTTypes>(); set => SetProperty(value); }
    }
}
