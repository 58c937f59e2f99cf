/*
 * A whole device association: primary and secondary names, its StateType and the commissioning
 * state it has as a parent, and its members both as raw ItemIds and as DeviceAssociationItemModel
 * objects.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.DeviceAssociations
{
    public class DeviceAssociationModel : ModelBase
    {
        /// <summary>
        /// ItemIds and Items are stored separately and nothing here keeps them in step, so code
        /// that adds or removes a member must update both or they will list different items.
        /// </summary>
        public int[] ItemIds
        {
            get => GetProperty<int[]>();
            set => SetProperty(value);
        }

        public System.Collections.Generic.IList<DeviceAssociationItemModel> Items
        {
            get => GetProperty<System.Collections.Generic.IList<DeviceAssociationItemModel>>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public CommissioningStates CommissioningStateAsParent
        {
            get => GetProperty<CommissioningStates>();
            set => SetProperty(value);
        }
    }
}
