/*
 * Holds one relay as a compact row of names, mode, two schedule ids, id, number and state. Every
 * property is read and written through the base class's GetProperty and SetProperty calls rather
 * than its own fields.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public class RelayItemModel : ModelBase
    {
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
        /// Typed as OperationModeType, not the OperationModes that RelayModel uses, so copying a
        /// mode between the two models needs an explicit conversion.
        /// </summary>
        public OperationModeType Mode
        {
            get => GetProperty<OperationModeType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Both schedule ids are plain int and can never be null, unlike the nullable schedule keys
        /// on RelayModel.
        /// </summary>
        public int ActivationScheduleId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int DisableScheduleId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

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

        public int Number
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
