/*
 * Holds one door's hardware-setup data (id, description, flags, access and KTType values) as
 * properties. Their values are kept in the ViewModelBase store rather than in fields of this
 * class.
 */
using System;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Door
{
    public class HardwareSetupDoorViewModel: ViewModelBase
    {
        public Int32 Id
        {
            // The lambda names the property for the base store. A getter and its setter must name
            // the same property, or they read and write different entries.
            get { return GetValue<Int32>(() => this.Id); }
            set { SetValue(() => this.Id, value); }
        }

        public String Description
        {
            get { return GetValue<String>(() => this.Description); }
            set { SetValue(() => this.Description, value); }
        }

        public Boolean IsUndefined
        {
            get { return GetValue<Boolean>(() => this.IsUndefined); }
            set { SetValue(() => this.IsUndefined, value); }
        }

        public Boolean IsElevator
        {
            get { return GetValue<Boolean>(() => this.IsElevator); }
            set { SetValue(() => this.IsElevator, value); }
        }

        /// <summary>
        /// Business-layer enum values, stored as given with no conversion.
        /// </summary>
        public DoorAccess DoorAccess
        {
            get { return GetValue<DoorAccess>(() => this.DoorAccess); }
            set { SetValue(() => this.DoorAccess, value); }
        }

        public KTType KTType
        {
            get { return GetValue<KTType>(() => this.KTType); }
            set { SetValue(() => this.KTType, value); }
        }

    }
}
