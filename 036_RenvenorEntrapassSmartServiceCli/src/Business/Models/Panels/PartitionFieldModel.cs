/*
 * Describes a partition as a panel component field row. Each property repeats one of
 * PanelComponentFieldModel with the same name and type, so it hides the base member, and which one
 * runs depends on the static type of the reference, though both call the same GetProperty and
 * SetProperty. Because IPanelComponentFieldModel is listed again, interface calls map to the
 * members declared here wherever names and types match.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public class PartitionFieldModel : PanelComponentFieldModel, IPanelComponentFieldModel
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

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? GatewayId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public SubComponentType SubComponent
        {
            get => GetProperty<SubComponentType>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public CommissioningStates? CommissioningState
        {
            get => GetProperty<CommissioningStates?>();
            set => SetProperty(value);
        }

        public PanelTypes? PanelType
        {
            get => GetProperty<PanelTypes?>();
            set => SetProperty(value);
        }
    }
}
