/*
 * Wraps a loaded InputModel for the edit screen. Each settable property stores its value through
 * the base class for binding and, in the same setter, writes the matching field back into the
 * model. This keeps the model holding the latest edits, so it can be passed to the service as is.
 * The constructor seeds these properties from the model, turning enums into checkboxes and filling
 * defaults for missing delays. Read-only properties expose model ids, and SaveEnabled is derived
 * from the operator's rights when RightsNeededToSave is set.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class InputViewModel : ViewModelBase
    {
        private readonly Lazy<EditInputValidator> editInputValidator = new Lazy<EditInputValidator>(
            () => new EditInputValidator());

        public InputViewModel(InputModel inputModel)
        {
            InputModel = inputModel;

            // Each assignment goes through a setter, so it also writes the value straight back
            // into InputModel.
            PrimaryName = InputModel.PrimaryName;
            SecondaryName = InputModel.SecondaryName;
            // Any condition other than Normal becomes false here, and the setter then stores
            // NotNormal. EventMessage works the same way with Active and NotActive.
            NormalCondition = InputModel.InputCondition == NormalConditions.Normal;
            EventMessage = InputModel.InputActivated == InputActivated.Active ;
            MonitoringScheduleSuspendChecked = InputModel.ReportNoSupervisedZone;
            ActivateRelayTempChecked = InputModel.TempoActivateRelay;
            ShuntInputTempChecked = InputModel.TempoShunt;
            ResetDelayShuntChecked = InputModel.ResetTempoShunt;
            CommentText = InputModel.Comment;
            
            // A missing delay is replaced by zero seconds and, through the setter, saved into
            // NormalReturnDelay, so the model no longer holds null.
            TempShuntTime = InputModel.NormalReturnDelay.HasValue ? InputModel.NormalReturnDelay.Value : TimeSpan.FromSeconds(0);

            // Missing response delays default to 500 ms, inside the 100 to 655350 ms range the
            // validator enforces, and are written back to the model in the same way.
            AlarmResponseTime = InputModel.ResponseDelay.HasValue
                ? InputModel.ResponseDelay.Value : TimeSpan.FromMilliseconds(500);

            RestoreResponseTime = InputModel.ReturnResponseDelay.HasValue
                ? InputModel.ReturnResponseDelay.Value : TimeSpan.FromMilliseconds(500);
        }

        public InputModel InputModel { get; private set; }

        public int InputId { get; set; }

        public int SiteGatewayId { get; set; }
        
        public int ConnectionId { get; set; }

        public int ControllerId { get; set; }

        public string ControllerDescription { get; set; }
        
        /// <summary>
        /// Write-only: storing the required rights also recomputes SaveEnabled. It is true only
        /// when the operator's DeviceInputRight contains every flag of the value, such as Modify.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set { SetProperty(value);
                  this.SaveEnabled = this.ApplicationContext.SmartService.Operator.DeviceInputRight.HasFlag(value); }
        }

        /// <summary>
        /// Set only through RightsNeededToSave; the view binds it to the OK button.
        /// </summary>
        public bool SaveEnabled { get => GetProperty<bool>();
            private set { SetProperty(value); }
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set { SetProperty(value); InputModel.PrimaryName = value; }
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set { SetProperty(value); InputModel.SecondaryName = value; }
        }
        
        public bool NormalCondition
        {
            get => GetProperty<bool>();
            set { SetProperty(value);
                if (value)
                {
                    InputModel.InputCondition = NormalConditions.Normal;
                }
                else
                {
                    InputModel.InputCondition = NormalConditions.NotNormal;
                }
            }
        }
        
        public bool EventMessage
        {
            get => GetProperty<bool>();
            set { SetProperty(value);
                if (value)
                {
                    InputModel.InputActivated = InputActivated.Active; 
                }
                else
                {
                    InputModel.InputActivated = InputActivated.NotActive;   
                }
            }
        }

        /// <summary>
        /// ExternalDoor is compared with true, so null counts as not an external door; the view
        /// uses this to decide whether to show the Timing tab.
        /// </summary>
        public bool IsStandardInputType =>
            InputModel.InputType == InputTypes.Standard && InputModel.ExternalDoor != true;

        /// <summary>
        /// These getters read the model directly, so they reflect whatever the matching
        /// selected-item setters last wrote.
        /// </summary>
        public int MonitoringScheduleId => InputModel.FkMonitorScheduleId;
        
        public bool? MonitoringScheduleAllowExtended => InputModel.FkMonitorScheduleAllowExtended;
        
        public int MapId => InputModel.GraphicId;
        
        public int CameraId => InputModel.VideoViewId;
        
        /// <summary>
        /// Reads the nullable id's Value, so FkInputShuntInput must be set before this is read;
        /// ActivateRelayId below has the same requirement.
        /// </summary>
        public int ShuntInputId => InputModel.FkInputShuntInput.Value;
        
        public int ActivateRelayId => InputModel.FkInputActivateRelay.Value;

        public NComboBoxItem ShuntInputSelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                // The item's Tag must hold a boxed int, and clearing the selection stores 0
                // instead of an id. The other combo box setters follow the same rule.
                InputModel.FkInputShuntInput = value != null ? (int)value.Tag : 0;
            }
        }
        public NComboBoxItem ActivateRelaySelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                InputModel.FkInputActivateRelay = value != null ? (int)value.Tag : 0;
            }
        }

        public NComboBoxItem MonitoringScheduleSelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                InputModel.FkMonitorScheduleId = value != null ? (int)value.Tag : 0;
            }
        }
        
        public bool? MonitoringScheduleSuspendChecked
        {
            get => GetProperty<bool?>();
            set
            {
                SetProperty(value);

                InputModel.ReportNoSupervisedZone = value;
            }
        }
        
        public bool? ActivateRelayTempChecked
        {
            get => GetProperty<bool?>();
            set
            {
                SetProperty(value);

                InputModel.TempoActivateRelay = value;
            }
        }
        
        public TimeSpan? AlarmResponseTime
        {
            get => GetProperty<TimeSpan?>();
            set
            {
                SetProperty(value);

                InputModel.ResponseDelay = value;
            }
        }
        
        public TimeSpan? RestoreResponseTime
        {
            get => GetProperty<TimeSpan?>();
            set
            {
                SetProperty(value);

                InputModel.ReturnResponseDelay = value;
            }
        }
        
        public bool? ShuntInputTempChecked
        {
            get => GetProperty<bool?>();
            set
            {
                SetProperty(value);

                InputModel.TempoShunt = value;
            }
        }
        
        public bool? ResetDelayShuntChecked
        {
            get => GetProperty<bool?>();
            set
            {
                SetProperty(value);

                InputModel.ResetTempoShunt = value;
            }
        }
        
        /// <summary>
        /// Null is allowed here and stored in the model; the validator's NotNull rule is what
        /// rejects it on save.
        /// </summary>
        public TimeSpan? TempShuntTime
        {
            get => GetProperty<TimeSpan?>();
            set
            {
                SetProperty(value);

                InputModel.NormalReturnDelay = value;
            }
        }
        
        public NComboBoxItem MapSeletedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                InputModel.GraphicId = value != null ? (int)value.Tag : 0;
            }
        }

        public NComboBoxItem CameraSeletedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                InputModel.VideoViewId = value != null ? (int)value.Tag : 0;
            }
        }

        public string CommentText
        {
            get => GetProperty<string>();
            set
            {
                SetProperty(value);

                InputModel.Comment = value;
            }
        }

        /// <summary>
        /// Passes the request straight to the schedule service, using a default token when the
        /// caller gives none.
        /// </summary>
        public async Task<ScheduleModel> GetScheduleByIdAsync(int scheduleId, CancellationToken cancellationToken = default)
        {
            return await this.ApplicationContext.ScheduleService
                .GetAsync(scheduleId, cancellationToken);
        }
    }
}
