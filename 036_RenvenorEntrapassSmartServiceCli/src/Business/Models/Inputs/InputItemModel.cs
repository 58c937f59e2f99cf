/*
 * One input as a list item: Id, State, Number, primary and secondary names, its InputState and the
 * id of its monitoring schedule.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    public class InputItemModel : ModelBase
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

        /// <summary>
        /// InputState uses NormalConditionType, a different enum from InputFieldModel's
        /// NormalConditions, and it is not nullable.
        /// </summary>
        public NormalConditionType InputState
        {
            get => GetProperty<NormalConditionType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// MonitoringScheduleId is a plain int, so an absent schedule has no null to show it.
        /// </summary>
        public int MonitoringScheduleId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
