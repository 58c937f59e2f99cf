/*
 * One member of a device association, the element type of DeviceAssociationModel.Items, pairing a
 * ComponentType with a SubComponentType alongside the Id, commissioning state and description.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations
{
    public class DeviceAssociationItemModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// SubComponent and Component are separate properties; nothing in this class checks that
        /// the sub-component fits the component.
        /// </summary>
        public SubComponentType SubComponent
        {
            get => GetProperty<SubComponentType>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningState
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
