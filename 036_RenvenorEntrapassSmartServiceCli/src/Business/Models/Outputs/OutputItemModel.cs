/*
 * Holds the display data of one output, identified by Id and numbered by Number, with two names, a
 * current state and its mode and door settings. Every property reads and writes through
 * ModelBase's GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Outputs
{
    public class OutputItemModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Separate from Id; both are plain ints and nothing here ties one to the other.
        /// </summary>
        public int Number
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

        public OperationModeType Mode
        {
            get => GetProperty<OperationModeType>();
            set => SetProperty(value);
        }

        public SelectDoorType SelectDoor
        {
            get => GetProperty<SelectDoorType>();
            set => SetProperty(value);
        }
    }
}
