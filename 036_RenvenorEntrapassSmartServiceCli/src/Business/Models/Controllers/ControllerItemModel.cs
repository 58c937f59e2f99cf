/*
 * Describes one controller as a list item: its number, names, serial number and text fields for
 * door, passback, module and SIA settings. All of these are stored through the inherited
 * GetProperty and SetProperty helpers.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers {
    public class ControllerItemModel : DataComponentModel {
        public int Number {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        public string PrimaryName {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string SecondaryName {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string SerialNumber {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        /// <summary>
        /// These settings are kept as plain strings, and this model does no parsing or checking of
        /// their contents.
        /// </summary>
        public string SameDoor {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string Passback {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string ModuleInput {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string ModuleOutput {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string ModuleRelay {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string SiaCode {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        /// <summary>
        /// Hides the inherited Component member rather than overriding it. Code that holds this
        /// object as a DataComponentModel gets the base member's result. Only access through a
        /// ControllerItemModel reference sees Controller.
        /// </summary>
        public new ComponentType Component {
            get { return ComponentType.Controller; }
        }
    }
}
