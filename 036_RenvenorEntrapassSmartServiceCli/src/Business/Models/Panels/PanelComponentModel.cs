/*
 * Holds one panel component as placed under a parent, with its names, state and display links,
 * plus panel data that may be absent. All values read and write through ModelBase's GetProperty
 * and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public class PanelComponentModel : ModelBase
    {
        /// <summary>
        /// A plain bool, so every component is reported as either defined or not, with no unknown
        /// state.
        /// </summary>
        public bool Defined
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int GraphicId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int VideoViewId
        {
            get => GetProperty<int>();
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

        /// <summary>
        /// Non-nullable, unlike PanelID, so a component always carries some parent id.
        /// </summary>
        public int ParentId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public int? PanelID
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Uses the plain PanelComponentOfTypes enum, while OperationInfoModel wraps the same enum
        /// in EnumSerializer.
        /// </summary>
        public PanelComponentOfTypes? PanelComponentType
        {
            get => GetProperty<PanelComponentOfTypes?>();
            set => SetProperty(value);
        }

        public int? SequentialNumber
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
