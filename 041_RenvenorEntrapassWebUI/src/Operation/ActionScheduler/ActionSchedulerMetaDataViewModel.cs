/*
 * Loads and holds the reference data used by the scheduling screens: enum display dictionaries,
 * gateways, two door lists, relays and tasks. LoadAsync builds the dictionaries synchronously,
 * awaits the gateway list, then loads doors, relays and tasks concurrently. Each list is sorted by
 * Description before it is stored. GetActionComponentType maps a scheduled action to the kind of
 * component it targets and sets the request-to-arm flag as a side effect. LoadActionSchedulerTag
 * rebuilds the tag list from whichever list items it is handed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.Web.Collections.Generic;
using Renvenor.Entrapass.Web.UI.Helpers;

namespace Renvenor.Entrapass.Web.UI.Operation.ActionScheduler
{
    #region ActionScheduler Meta Data View Model

    public class ActionSchedulerMetaDataViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Both option objects use OwnerId 0, exclude undefined entries and ask for virtual
        /// physical addresses. They are reused by every door and relay load.
        /// </summary>
        public ActionSchedulerMetaDataViewModel()
        {
            this.doorOptions = new DoorOptions
            {
                OwnerId = 0, IncludeUndefined = false, PhysicalAddress = PhysicalAddressType.Virtual
            };

            this.relayOptions = new RelayOptions
            {
                OwnerId = 0, AssociateGroup = false, IncludeUndefined = false, PhysicalAddress = PhysicalAddressType.Virtual
            };
            
        }

        #endregion

        #region Fields
        private readonly DoorOptions doorOptions;

        private readonly RelayOptions relayOptions;

        #endregion

        #region Properties
        public List<DoorFieldModel> DoorList
        {
            get { return GetProperty<List<DoorFieldModel>>("DoorList"); }
            set { SetProperty(value, "DoorList"); }
        }

        public List<RelayFieldModel> RelayList
        {
            get { return GetProperty<List<RelayFieldModel>>("RelayList"); }
            set { SetProperty(value, "RelayList"); }
        }

        public ICollection<TaskFieldModel> MacroMakerList
        {
            get { return GetProperty<ICollection<TaskFieldModel>>("MacroMakerList"); }
            set { SetProperty(value, "MacroMakerList"); }
        }

        public ICollection<DoorFieldModel> RequestToArmList
        {
            get { return GetProperty<ICollection<DoorFieldModel>>("RequestToArmList"); }
            set { SetProperty(value, "RequestToArmList"); }
        }

        public IEnumerable<GatewayModel> GatewayList
        {
            get { return GetProperty<IEnumerable<GatewayModel>>("GatewayList"); }
            set { SetProperty(value, "GatewayList"); }
        }
        
        public IList<string> ActionSchedulerTag
        {
            get { return GetProperty<IList<string>>("ActionSchedulerTag"); }
            set { SetProperty(value, "ActionSchedulerTag"); }
        }

        /// <summary>
        /// Filled only by LoadEnums, so they stay null until LoadAsync has run.
        /// </summary>
        public OrderedDictionary<RecurringType, string> RecurringTypeDictionary { get; private set; }
        public OrderedDictionary<ScheduleAction, string> ScheduleActionDictionary { get; private set; }
        

        public bool RequestToArmGrantedSelected
        {
            get { return GetProperty<bool>("RequestToArmGrantedSelected"); }
            set { SetProperty(value, "RequestToArmGrantedSelected"); }
        }

        #endregion

        /// <summary>
        /// Rebuilds the tag list from scratch, adding each item's non-empty group description.
        /// Duplicates are kept, so two items tagged with the same text give two entries.
        /// </summary>
        public void LoadActionSchedulerTag(IEnumerable<ListItemViewModel> listItemList )
        {
            // Since loading the Action Scheduler Tag is Optional for the user to define
            // We need to check if the user include any tags
            // In this case we are going to load the data freely from the records
            // With their description/tag if any

            ActionSchedulerTag = new List<string>();

            foreach (var listItem in listItemList)
            {
                if (!string.IsNullOrEmpty(listItem.Model.GroupDescription))
                {
                    ActionSchedulerTag.Add(listItem.Model.GroupDescription);
                }
            }
        }

        /// <summary>
        /// Replaces both dictionaries on each call. ScheduleAction.None and the two RBLog actions
        /// are removed from the action dictionary.
        /// </summary>
        private void LoadEnums()
        {
            RecurringTypeDictionary = EnumHelper.ToOrderedDictionary<RecurringType>();
            ScheduleActionDictionary = EnumHelper.ToOrderedDictionary<ScheduleAction>();

            // Remove 'None' selection
            ScheduleActionDictionary.Remove(ScheduleAction.None);
            ScheduleActionDictionary.Remove(ScheduleAction.StartAlarmRBLog);
            ScheduleActionDictionary.Remove(ScheduleAction.StopAlarmRBLog);
        }

        /// <summary>
        /// Gateways are awaited before the other three loads start; doors, relays and tasks then
        /// run concurrently, and the task finishes when all three are done.
        /// </summary>
        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            LoadEnums();
            await LoadGatewaysAsync(cancellationToken);
            await Task.WhenAll(LoadDoorsAsync(cancellationToken), LoadRelaysAsync(cancellationToken),
                LoadMacroMakerAsync(cancellationToken));
        }

        /// <summary>
        /// Makes two calls with the same options. ScheduleAction.None fetches the full door list
        /// and RequestToArmGranted fetches the request-to-arm doors, each sorted by Description.
        /// </summary>
        public async Task LoadDoorsAsync(CancellationToken cancellationToken)
        {
            var r = await this.ApplicationContext.ActionSchedulerService.GetDoorListAsync( DoorExtraFieldType.Id, this.doorOptions, ScheduleAction.None, cancellationToken);
            this.DoorList = r.OrderBy(q => q.Description).ToList();

            r = await this.ApplicationContext.ActionSchedulerService.GetDoorListAsync( DoorExtraFieldType.Id, this.doorOptions, ScheduleAction.RequestToArmGranted, cancellationToken);
            RequestToArmList =  r.OrderBy(q => q.Description).ToList();
        }

        /// <summary>
        /// The gateway list is stored in the order the service returns it, without sorting.
        /// </summary>
        public async Task LoadGatewaysAsync(CancellationToken cancellationToken)
        {
            GatewayList = await this.ApplicationContext.GatewayService.GetListAsync(GatewayExtraFieldType.Default,cancellationToken);
        }

        public async Task LoadRelaysAsync(CancellationToken cancellationToken)
        {
            var r = await this.ApplicationContext.ActionSchedulerService.GetRelayListAsync( RelayExtraFieldType.Id, this.relayOptions, cancellationToken);
            RelayList = r.OrderBy(q => q.Description).ToList();
        }

        /// <summary>
        /// Tasks are requested with the RuntimeOrHourType extra field and sorted by Description.
        /// </summary>
        public async Task LoadMacroMakerAsync(CancellationToken cancellationToken)
        {
            var r = await ApplicationContext.TaskService.GetListAsync(TaskExtraFieldType.RuntimeOrHourType, cancellationToken);
            MacroMakerList = r.OrderBy(q => q.Description).ToList();
        }

        /// <summary>
        /// Returns Door for eight door actions, Relay for eight relay actions and Task for
        /// StartTask. RequestToArmGranted also returns Relay but sets RequestToArmGrantedSelected
        /// to true. Any other action returns null. The flag is reset first, so it reflects only the
        /// latest call. For example, GrantAccess gives Door with the flag false, and
        /// RequestToArmGranted gives Relay with the flag true.
        /// </summary>
        public ComponentType? GetActionComponentType(ScheduleAction actionType)
        {
            RequestToArmGrantedSelected = false;

            if (actionType == ScheduleAction.GrantAccess ||
                actionType == ScheduleAction.UnlockDoor ||
                actionType == ScheduleAction.LockDoor ||
                actionType == ScheduleAction.UnlockThenLockDoor ||
                actionType == ScheduleAction.UnlockThenLockDoorAfter ||
                actionType == ScheduleAction.ToggleDoorLock ||
                actionType == ScheduleAction.Pulse ||
                actionType == ScheduleAction.Disable)
            {
                return ComponentType.Door;
            }

            if (actionType == ScheduleAction.ActivateRelay ||
                actionType == ScheduleAction.DeactivateRelay ||
                actionType == ScheduleAction.ActivateThenDeactivateRelay ||
                actionType == ScheduleAction.ActivateThenDeactivateRelayAfter ||
                actionType == ScheduleAction.ToggleRelay ||
                actionType == ScheduleAction.PulseRelay ||
                actionType == ScheduleAction.PulseContinue ||
                actionType == ScheduleAction.PulseReverse)
            {
                return ComponentType.Relay;
            }

            if (actionType == ScheduleAction.StartTask)
            {
                return ComponentType.Task;
            }

            if (actionType == ScheduleAction.RequestToArmGranted)
            {
                RequestToArmGrantedSelected = true;
                return ComponentType.Relay;
            }

            return null;
        }
    }

    /// <summary>
    /// Plain data holder for a component's Id, Description, KTTypes and Restricted flag.
    /// </summary>
    public class ActionSchedulerComponentModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public KTTypes? KTTypes { get; set; }
        public bool Restricted { get; set; }
    }
    #endregion
}
