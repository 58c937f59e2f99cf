using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    /// <summary>
    /// Defines an input model.
    /// </summary>
    public class InputModel : ModelBase, IInputModel
    {
        /// <summary>
        /// Gets the component type.
        /// </summary>
        public ComponentType Component => ComponentType.Input;

        /// <summary>
        /// Gets or sets the Id of the input.
        /// </summary>
        public int Id
        {
            // Each property is stored by its own name through GetProperty and SetProperty, so
            // renaming a property also renames its tracked key.
            get => GetProperty<int>(nameof(Id));
            set => SetProperty(value, nameof(Id));
        }

        /// <summary>
        /// Gets or sets the input comment.
        /// </summary>
        public string Comment
        {
            get => GetProperty<string>(nameof(Comment));
            set => SetProperty(value, nameof(Comment));
        }

        /// <summary>
        /// Gets or sets the input primary name.
        /// </summary>
        public string PrimaryName
        {
            get => GetProperty<string>(nameof(PrimaryName));
            set => SetProperty(value, nameof(PrimaryName));
        }

        /// <summary>
        /// Gets or sets the secondary name of the input.
        /// </summary>
        public string SecondaryName
        {
            get => GetProperty<string>(nameof(SecondaryName));
            set => SetProperty(value, nameof(SecondaryName));
        }

        /// <summary>
        /// Gets or sets the normal condition of the input.
        /// </summary>
        public NormalConditions? InputCondition
        {
            get => GetProperty<NormalConditions?>(nameof(InputCondition));
            set => SetProperty(value, nameof(InputCondition));
        }

        /// <summary>
        /// Gets or sets the current active condition of the input.
        /// </summary>
        public string ActivatedCondition
        {
            get => GetProperty<string>(nameof(ActivatedCondition));
            set => SetProperty(value, nameof(ActivatedCondition));
        }

        /// <summary>
        /// Gets or sets the response delay of the input.
        /// </summary>
        public TimeSpan? ResponseDelay
        {
            get => GetProperty<TimeSpan?>(nameof(ResponseDelay));
            set => SetProperty(value, nameof(ResponseDelay));
        }

        /// <summary>
        /// Gets or sets the Id of the eventual relay to activate when the input is activated.
        /// </summary>
        public int? FkInputActivateRelay
        {
            get => GetProperty<int?>(nameof(FkInputActivateRelay));
            set => SetProperty(value, nameof(FkInputActivateRelay));
        }

        /// <summary>
        /// Gets or sets the relay activation delay (seconds) after the input is activated.
        /// </summary>
        public int? InputRelayDelay
        {
            get => GetProperty<int?>(nameof(InputRelayDelay));
            set => SetProperty(value, nameof(InputRelayDelay));
        }

        /// <summary>
        /// Gets or sets the normal return delay of the input.
        /// </summary>
        public TimeSpan? NormalReturnDelay
        {
            get => GetProperty<TimeSpan?>(nameof(NormalReturnDelay));
            set => SetProperty(value, nameof(NormalReturnDelay));
        }

        /// <summary>
        /// Gets or sets the shunt delay value of the input.
        /// </summary>
        public string ResetDelayForShuntTemporarily
        {
            get => GetProperty<string>(nameof(ResetDelayForShuntTemporarily));
            set => SetProperty(value, nameof(ResetDelayForShuntTemporarily));
        }

        /// <summary>
        /// Gets or sets the delay before unshunt value of the input.
        /// </summary>
        public int? DelayBeforeUnshunt
        {
            get => GetProperty<int?>(nameof(DelayBeforeUnshunt));
            set => SetProperty(value, nameof(DelayBeforeUnshunt));
        }

        /// <summary>
        /// Gets or sets the normal reports.
        /// </summary>
        public SelectCabs? SelectCab
        {
            get => GetProperty<SelectCabs?>(nameof(SelectCab));
            set => SetProperty(value, nameof(SelectCab));
        }

        /// <summary>
        /// Gets or sets the Id of the elevator access group the floor belongs to.
        /// </summary>
        public int FkFloorGroup
        {
            get => GetProperty<int>(nameof(FkFloorGroup));
            set => SetProperty(value, nameof(FkFloorGroup));
        }

        /// <summary>
        /// Gets or sets the Id of the elevator schedule assigned to an input.
        /// </summary>
        public int FkElevatorSchedule
        {
            get => GetProperty<int>(nameof(FkElevatorSchedule));
            set => SetProperty(value, nameof(FkElevatorSchedule));
        }

        /// <summary>
        /// Gets or sets the Id of the relay input alarm.
        /// </summary>
        public int FkRelayInputAlarm
        {
            get => GetProperty<int>(nameof(FkRelayInputAlarm));
            set => SetProperty(value, nameof(FkRelayInputAlarm));
        }

        /// <summary>
        /// Gets or sets the Ct of the relay input alarm.
        /// </summary>
        public AlarmPriorityCalls CtRelayInputAlarm
        {
            get => GetProperty<AlarmPriorityCalls>(nameof(CtRelayInputAlarm));
            set => SetProperty(value, nameof(CtRelayInputAlarm));
        }

        /// <summary>
        /// Gets or sets the Kt of the input.
        /// </summary>
        public KTTypes KtType
        {
            get => GetProperty<KTTypes>(nameof(KtType));
            set => SetProperty(value, nameof(KtType));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the input defined.
        /// </summary>
        public bool Defined
        {
            get => GetProperty<bool>(nameof(Defined));
            set => SetProperty(value, nameof(Defined));
        }

        /// <summary>
        /// Gets or sets the state of the input.
        /// </summary>
        public DataComponentState State
        {
            get => GetProperty<DataComponentState>(nameof(State));
            set => SetProperty(value, nameof(State));
        }

        /// <summary>
        /// Gets or sets the Id of the parent element.
        /// </summary>
        public int ParentId
        {
            get => GetProperty<int>(nameof(ParentId));
            set => SetProperty(value, nameof(ParentId));
        }

        /// <summary>
        /// Gets or sets the Id of the graphic element.
        /// </summary>
        public int GraphicId
        {
            get => GetProperty<int>(nameof(GraphicId));
            set => SetProperty(value, nameof(GraphicId));
        }

        /// <summary>
        /// Gets or sets the Id of the video of the input.
        /// </summary>
        public int VideoViewId
        {
            get => GetProperty<int>(nameof(VideoViewId));
            set => SetProperty(value, nameof(VideoViewId));
        }

        /// <summary>
        /// Gets or sets the Id of the monitor schedule assigned to an input.
        /// </summary>
        public int FkMonitorScheduleId
        {
            get => GetProperty<int>(nameof(FkMonitorScheduleId));
            set => SetProperty(value, nameof(FkMonitorScheduleId));
        }

        /// <summary>
        /// Gets or sets a value indicating whether to report that the input is no longer supervised.
        /// </summary>
        public bool? ReportNoSupervisedZone
        {
            get => GetProperty<bool?>(nameof(ReportNoSupervisedZone));
            set => SetProperty(value, nameof(ReportNoSupervisedZone));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the return response delay of the input.
        /// </summary>
        public TimeSpan? ReturnResponseDelay
        {
            get => GetProperty<TimeSpan?>(nameof(ReturnResponseDelay));
            set => SetProperty(value, nameof(ReturnResponseDelay));
        }

        /// <summary>
        /// Gets or sets the input activation state.
        /// </summary>
        public InputActivated InputActivated
        {
            get => GetProperty<InputActivated>(nameof(InputActivated));
            set => SetProperty(value, nameof(InputActivated));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the relay should only be activated for a a given period of time.
        /// </summary>
        public bool? TempoActivateRelay
        {
            get => GetProperty<bool?>(nameof(TempoActivateRelay));
            set => SetProperty(value, nameof(TempoActivateRelay));
        }

        /// <summary>
        /// Gets or sets the Id of the eventual input to shunt when the input is activated.
        /// </summary>
        public int? FkInputShuntInput
        {
            get => GetProperty<int?>(nameof(FkInputShuntInput));
            set => SetProperty(value, nameof(FkInputShuntInput));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shunt (of another input) should only be activated for a a given period of time.
        /// </summary>
        public bool? TempoShunt
        {
            get => GetProperty<bool?>(nameof(TempoShunt));
            set => SetProperty(value, nameof(TempoShunt));
        }

        /// <summary>
        /// Gets or sets a value indicating whether to reset the temporized "shunted" state when the input returns to normal state.
        /// </summary>
        public bool? ResetTempoShunt
        {
            get => GetProperty<bool?>(nameof(ResetTempoShunt));
            set => SetProperty(value, nameof(ResetTempoShunt));
        }

        /// <summary>
        /// Gets or sets the type of the input.
        /// </summary>
        public InputTypes InputType
        {
            get => GetProperty<InputTypes>(nameof(InputType));
            set => SetProperty(value, nameof(InputType));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the elevator schedule is extended.
        /// </summary>
        public bool? FkElevatorScheduleAllowExtended
        {
            get => GetProperty<bool?>(nameof(FkElevatorScheduleAllowExtended));
            set => SetProperty(value, nameof(FkElevatorScheduleAllowExtended));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the monitor schedule is extended.
        /// </summary>
        public bool? FkMonitorScheduleAllowExtended
        {
            get => GetProperty<bool?>(nameof(FkMonitorScheduleAllowExtended));
            set => SetProperty(value, nameof(FkMonitorScheduleAllowExtended));
        }

        /// <summary>
        /// Gets or sets a value indicating whether it's an external door.
        /// </summary>
        public bool? ExternalDoor
        {
            get => GetProperty<bool?>(nameof(ExternalDoor));
            set => SetProperty(value, nameof(ExternalDoor));
        }
    }
}
