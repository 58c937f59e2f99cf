using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.AccessLevels;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.ViewModels.Commands.AccessLevel;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Configuration.AccessLevel
{
    /// <summary>
    /// The access levels of the configuration menu: the gateway sites, the access levels of the
    /// selected one (each loaded whole, its doors with their schedule and floor group), the site's
    /// doors, schedules and floor groups, and add, edit, clone and delete through the access level
    /// window; the door view lists the access levels of a door.
    /// </summary>
    public class AccessLevelViewModel : FilterViewModelBase
    {
        public AccessLevelViewModel()
        {
            LightComponentOfAccessLevelList = new ObservableCollection<LightComponentOfAccessLevelInfo>();
            AccessLevelInfoPreList = new List<AccessLevelInfo>();
            AccessLevelInfoList = new ObservableCollection<AccessLevelInfo>();
            SchedulesList = new ObservableCollection<ScheduleInfo>();
            FloorGroupList = new ObservableCollection<LightComponentOfFloorGroupInfo>();
            DoorsList = new List<LightComponentDTO>();
            Templates = new AccessLevelTemplateInfo[0];
            LoadGatewaySites();
        }

        public IEnumerable<GatewaySiteInfo> GatewaySiteInfos
        {
            get { return GetValue(() => GatewaySiteInfos); }
            set { SetValue(() => GatewaySiteInfos, value); }
        }

        /// <summary>
        /// Selecting a site loads its doors, schedules, floor groups, templates and access levels.
        /// </summary>
        public GatewaySiteInfo SelectedGatewaySiteInfo
        {
            get { return GetValue(() => SelectedGatewaySiteInfo); }
            set
            {
                SetValue(() => SelectedGatewaySiteInfo, value);
                if (value != null)
                {
                    LoadSite();
                }
            }
        }

        public ObservableCollection<LightComponentOfAccessLevelInfo> LightComponentOfAccessLevelList
        {
            get { return GetValue(() => LightComponentOfAccessLevelList); }
            set { SetValue(() => LightComponentOfAccessLevelList, value); }
        }

        /// <summary>
        /// The site's access levels as they are loaded, before the filter.
        /// </summary>
        public List<AccessLevelInfo> AccessLevelInfoPreList { get; set; }

        public ObservableCollection<AccessLevelInfo> AccessLevelInfoList
        {
            get { return GetValue(() => AccessLevelInfoList); }
            set { SetValue(() => AccessLevelInfoList, value); }
        }

        /// <summary>
        /// Setting it fills in the doors, schedules and floor groups of its items.
        /// </summary>
        public AccessLevelInfo CurrentAccessLevel
        {
            get { return GetValue(() => CurrentAccessLevel); }
            set
            {
                SetValue(() => CurrentAccessLevel, value);
                LoadAccessLevelItems();
            }
        }

        public IEnumerable<AccessLevelItemInfo> CurrentAccessLevelItems
        {
            get { return GetValue(() => CurrentAccessLevelItems); }
            set { SetValue(() => CurrentAccessLevelItems, value); }
        }

        /// <summary>
        /// Keeps the access levels whose primary or secondary name holds the text.
        /// </summary>
        public string FilteringCriteria
        {
            get { return GetValue(() => FilteringCriteria); }
            set
            {
                SetValue(() => FilteringCriteria, value);
                AccessLevelInfoList = new ObservableCollection<AccessLevelInfo>(string.IsNullOrWhiteSpace(value)
                    ? AccessLevelInfoPreList
                    : AccessLevelInfoPreList.Where(a => (a.PrimaryName ?? string.Empty).ToUpper().Contains(value.ToUpper())
                                                        || (a.SecondaryName ?? string.Empty).ToUpper().Contains(value.ToUpper())));
            }
        }

        /// <summary>
        /// The id of the access level to select once the list is loaded again ("MAX": the highest).
        /// </summary>
        public string AutoSelectAccessLevelId { get; set; }

        /// <summary>
        /// How many access level answers came since the list was asked.
        /// </summary>
        public int ReloadCompleted { get; set; }

        public bool AccessLevelsAreLoading
        {
            get { return GetValue(() => AccessLevelsAreLoading); }
            set { SetValue(() => AccessLevelsAreLoading, value); }
        }

        public ObservableCollection<ScheduleInfo> SchedulesList
        {
            get { return GetValue(() => SchedulesList); }
            set { SetValue(() => SchedulesList, value); }
        }

        public ObservableCollection<LightComponentOfFloorGroupInfo> FloorGroupList
        {
            get { return GetValue(() => FloorGroupList); }
            set { SetValue(() => FloorGroupList, value); }
        }

        /// <summary>
        /// The floor group column shows only for a site with floor groups.
        /// </summary>
        public bool IsVisibleFloorGroupItems
        {
            get { return GetValue(() => IsVisibleFloorGroupItems); }
            set { SetValue(() => IsVisibleFloorGroupItems, value); }
        }

        public List<LightComponentDTO> DoorsList
        {
            get { return GetValue(() => DoorsList); }
            set { SetValue(() => DoorsList, value); }
        }

        /// <summary>
        /// The doors a new access level of the site gets.
        /// </summary>
        public AccessLevelTemplateInfo[] Templates { get; set; }

        /// <summary>
        /// Selecting a door (door view) lists its access levels.
        /// </summary>
        public LightComponentDTO CurrentDoor
        {
            get { return GetValue(() => CurrentDoor); }
            set
            {
                SetValue(() => CurrentDoor, value);
                if (value != null)
                {
                    LoadAccessLevelsByDoor();
                }
            }
        }

        public DoorAccessLevelInfo CurrentDoorAccessLevelInfo { get; set; }

        public ItemsChangeObservableCollection<DoorAccessLevelItemInfo> DoorAccessLevelItemInfoList
        {
            get { return GetValue(() => DoorAccessLevelItemInfoList); }
            set { SetValue(() => DoorAccessLevelItemInfoList, value); }
        }

        public ICommand AddAccessLevelCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddAccessLevelCommand",
                    builder => builder.Execute(() => new AddAccessLevelModelCommand(Templates).Apply(this)).CanExecute(CanActOnSite()).Callback(HandleWindowResult));
            }
        }

        public ICommand EditAccessLevelCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("EditAccessLevelCommand",
                    builder => builder.Execute(() => new EditAccessLevelModelCommand().Apply(this)).CanExecute(CanActOnSelection()).Callback(HandleWindowResult));
            }
        }

        public ICommand CloneAccessLevelCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("CloneAccessLevelCommand",
                    builder => builder.Execute(() => new CloneAccessLevelModelCommand().Apply(this)).CanExecute(CanActOnSelection()).Callback(HandleWindowResult));
            }
        }

        /// <summary>
        /// Deletes the selected access level once the warning is confirmed.
        /// </summary>
        public ICommand DeleteAccessLevelCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteAccessLevelCommand",
                    builder => builder.Execute(() => new DeleteAccessLevelConfirmationCommand().Apply(this)).CanExecute(CanActOnSelection())
                        .Callback(result =>
                        {
                            if (result.WindowResult == WindowResult.OK)
                            {
                                DeleteCurrentAccessLevel();
                            }
                        }));
            }
        }

        /// <summary>
        /// The sites are the generic list of sites; the first one is selected.
        /// </summary>
        public void LoadGatewaySites()
        {
            IsBusy = true;
            ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentList(RenvenorContext.Operator.SdKey, ((int)ComponentType.SITE).ToString())
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadGatewaySites")(response);
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    IsBusy = false;
                    GatewaySiteInfos = rows == null || rows.Items == null
                        ? new List<GatewaySiteInfo>()
                        : rows.Items.Select(row => new GatewaySiteInfo(row)).ToList();
                    SelectedGatewaySiteInfo = GatewaySiteInfos.FirstOrDefault();
                });
        }

        /// <summary>
        /// The schedules, floor groups and templates of the site load side by side; the access
        /// levels once its doors are known (an access level valid on all doors gets one item each).
        /// </summary>
        public void LoadSite()
        {
            var sdKey = RenvenorContext.Operator.SdKey;
            var siteId = SelectedGatewaySiteInfo.Id;
            var services = this.Services();
            services.ScheduleService.GetSchedulesForSite(sdKey, siteId)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadSchedules")(response);
                    new HandleLoadSchedulesCommand(response as ArrayOfLightComponentOfSchedule ?? new ArrayOfLightComponentOfSchedule()).Apply(this);
                });
            ServiceProvider.Instance.Resolve<IFloorGroupService>().GetListOfFloorGroupsBySite(sdKey, siteId)
                .Subscribe(response =>
                {
                    var floorGroups = response as ArrayOfLightComponentOfFloorGroupDTO;
                    FloorGroupList = new ObservableCollection<LightComponentOfFloorGroupInfo>(floorGroups == null || floorGroups.Items == null
                        ? Enumerable.Empty<LightComponentOfFloorGroupInfo>()
                        : floorGroups.Items.Select(f => new LightComponentOfFloorGroupInfo(f)));
                    IsVisibleFloorGroupItems = FloorGroupList.Any();
                });
            this.Services().AccessLevelService.GetAccessLevelsTemplateList(sdKey, siteId)
                .Subscribe(response =>
                {
                    var templates = response as AccessLevelsTemplateList;
                    Templates = templates == null || templates.Items == null
                        ? new AccessLevelTemplateInfo[0]
                        : templates.Items.Select(t => new AccessLevelTemplateInfo(t)).ToArray();
                });
            IsBusy = true;
            ServiceProvider.Instance.Resolve<IDoorService>().GetDoorsForSite(sdKey, siteId)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadDoors")(response);
                    var doors = response as ArrayOfLightComponentOfDoorDTO;
                    DoorsList = doors == null || doors.Items == null ? new List<LightComponentDTO>() : doors.Items.ToList();
                    RegenerateAccessInfoList();
                });
        }

        /// <summary>
        /// Lists the site's access levels again (each is then loaded by its id).
        /// </summary>
        public void RegenerateAccessInfoList()
        {
            IsBusy = true;
            AccessLevelsAreLoading = true;
            ReloadCompleted = 0;
            LightComponentOfAccessLevelList.Clear();
            AccessLevelInfoPreList = new List<AccessLevelInfo>();
            AccessLevelInfoList = new ObservableCollection<AccessLevelInfo>();
            new LoadAccessLevelsForSiteQuery(SelectedGatewaySiteInfo, RenvenorContext).Execute()
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadAccessLevels")(response);
                    new HandleLoadAccessLevelForSiteModelCommand(response as ArrayOfLightComponentOfAccessLevel).Apply(this);
                });
        }

        /// <summary>
        /// The list is known: each access level is loaded whole.
        /// </summary>
        public void SetLightComponentOfAccessLevelToLoaded()
        {
            AccessLevelsAreLoading = false;
            if (!LightComponentOfAccessLevelList.Any())
            {
                IsBusy = false;
                return;
            }

            foreach (var lightComponent in LightComponentOfAccessLevelList.ToList())
            {
                new LoadAccessLevelByIdQuery(lightComponent, RenvenorContext).Execute()
                    .Subscribe(response =>
                    {
                        BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadAccessLevel")(response);
                        new HandleLoadAccessLevelByIdResponseCommand(response as AccessLevelDTO).Apply(this);
                    });
            }
        }

        /// <summary>
        /// Fills in the door, schedule and floor group of the current access level's items.
        /// </summary>
        public void LoadAccessLevelItems()
        {
            if (CurrentAccessLevel == null)
            {
                CurrentAccessLevelItems = null;
                return;
            }

            foreach (var item in CurrentAccessLevel.AccessLevelItems)
            {
                item.DoorInfo = DoorsList.FirstOrDefault(d => d.ID == item.DoorID);
                item.ScheduleInfo = SchedulesList.FirstOrDefault(s => s.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) == item.ScheduleID);
                item.FloorGroup = FloorGroupList.FirstOrDefault(f => f.ID == item.FloorGroupID);
            }

            CurrentAccessLevelItems = CurrentAccessLevel.AccessLevelItems.ToList();
        }

        public void SetFocusList()
        {
            SetFocusOnList();
        }

        public void NotifyCurrentAccessLevelChanged()
        {
            NotifyPropertyChanged("CurrentDoorAccessLevelInfo");
        }

        public void DeleteCurrentAccessLevel()
        {
            this.Services().AccessLevelService.DeleteAccessLevel(RenvenorContext.Operator.SdKey, CurrentAccessLevel.DTO)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "DeleteAccessLevel")(response);
                    new HandleDeleteAccessLevelResponseCommand(response).Apply(this);
                });
        }

        private void LoadAccessLevelsByDoor()
        {
            this.Services().AccessLevelService.GetAccessLevelsByDoor(RenvenorContext.Operator.SdKey, CurrentDoor.ID)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadAccessLevelsByDoor")(response);
                    new HandleLoadAccessLevelByDoorResponseCommand(response as DoorAccessLevelDTO).Apply(this);
                });
        }

        /// <summary>
        /// After a save, the saved access level is selected in the list loaded again.
        /// </summary>
        private void HandleWindowResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                AutoSelectAccessLevelId = result.Value as string;
                RegenerateAccessInfoList();
            }
        }

        private IObservable<bool> CanActOnSite()
        {
            return this.ObserveProperties(() => SelectedGatewaySiteInfo, () => IsBusy)
                .Select(_ => SelectedGatewaySiteInfo != null && !IsBusy)
                .StartWith(false);
        }

        private IObservable<bool> CanActOnSelection()
        {
            return this.ObserveProperties(() => CurrentAccessLevel, () => IsBusy)
                .Select(_ => CurrentAccessLevel != null && !IsBusy)
                .StartWith(false);
        }
    }
}
