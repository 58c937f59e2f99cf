/*
 * Drives the access-level configuration screen, holding the visibility flags, button states and
 * data lists that the view binds to. Choosing a data root, and then an access level or a door in
 * the list box, runs setter logic that shows or hides panels and gates buttons by the operator's
 * access-level rights. LoadDataAsync then pulls the matching data from the application's services.
 * For an access level it builds door and door-group schedule rows. For a door it loads that door's
 * access-level model, then refreshes the empty-state panels and raises ListBoxSelectionChanged.
 * Schedules are cached per id and schedule lists per data root for the lifetime of the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.Business.Services;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.DataStructures;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel
{
  /// <summary>
  /// View model whose bindable properties are stored through the base class's
  /// GetProperty/SetProperty, so setters with extra logic cascade changes into other properties.
  /// </summary>
  public class AccessLevelViewModel : ViewModelBase
  {
    /// <summary>
    /// Raised at the end of each successful LoadDataAsync with the first selected list item, so
    /// listeners see the selection only after its data has been loaded.
    /// </summary>
    public event EventHandler<SelectionChangedEventArgs> ListBoxSelectionChanged;
    public AccessLevelTableControl DoorViewTableControl
    {
      get => GetProperty<AccessLevelTableControl>();
      set => SetProperty(value);
    }
    /// <summary>
    /// Cache of full schedules keyed by schedule id, filled on demand while building access-level
    /// rows; the shown code only adds to it.
    /// </summary>
    private readonly Dictionary<int, ScheduleModel> loadedSchedules;
    /// <summary>
    /// Cache of schedule lists keyed by data root id, used by GetSchedulesAsync to avoid refetching
    /// for a root already visited.
    /// </summary>
    private readonly Dictionary<int, IEnumerable<ScheduleFieldModel>>loadedScheduleList;

    /// <summary>
    /// Starts with only the placeholder and CRUD panel visible, as if no data root were chosen;
    /// SaveEnabled is still subject to the Modify right.
    /// </summary>
    public AccessLevelViewModel()
    {
      loadedSchedules = new Dictionary<int, ScheduleModel>();
      loadedScheduleList = new Dictionary<int, IEnumerable<ScheduleFieldModel>>();
      DoorAccessLevelVisibility = ENVisibility.Collapsed;
      AccessLevelVisibility = ENVisibility.Collapsed;
      PlaceHolderVisibility = ENVisibility.Visible;
      CrudButtonsPanelVisibility = ENVisibility.Visible;
      LeftControlVisibility = ENVisibility.Collapsed;
      NoDoorsVisibility = ENVisibility.Collapsed;
      SaveEnabled = true;
    }

    public IList<DataRootModel> DataRoots { get; set; }

    public ICollection<AccessLevelScheduleModel> AccessLevelSchedules { get; set; }

    public ICollection<AccessLevelScheduleModel> AccessLevelDoorGroupSchedules { get; set; }

    public IList<DoorAccessLevelModel> DoorAccessLevels { get; set; }

    public IEnumerable<AccessLevelFieldModel> AccessLevelFieldModels { get; set; }

    public IEnumerable<ScheduleFieldModel> Schedules { get; set; }

    public ICollection<FloorGroupFieldModel> FloorGroupList
    {
      get => GetProperty<ICollection<FloorGroupFieldModel>>();
      set => SetProperty(value);
    }

    public ENVisibility PlaceHolderVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility DoorAccessLevelVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility AccessLevelVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility CrudButtonsPanelVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility LeftControlVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility NoDoorsVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility HeaderDoorViewPanelVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility DoorViewTablePanelVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public ENVisibility NoAccessPanelVisibility
    {
      // Unlike the other visibility getters, this one passes Collapsed to GetProperty rather than
      // using the type's default.
      get => GetProperty(ENVisibility.Collapsed);
      set => SetProperty(value);
    }

    public ENVisibility SelectAddContinueVisibility
    {
      get => GetProperty<ENVisibility>();
      set => SetProperty(value);
    }

    public bool AddEnabled
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public bool EditEnabled
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public bool DuplicateEnabled
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public bool DeleteEnabled
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public IEnumerable<DoorFieldModel> DoorListModel
    {
      get => GetProperty<IEnumerable<DoorFieldModel>>();
      set => SetProperty(value);
    }

    public bool SaveEnabled
    {
      get => GetProperty<bool>();
      set
      {
        // The requested value is ANDed with the Modify right, so setting true for an operator
        // without Modify stores false.
        value = value && Operator.AccessLevelRight.HasFlag(AccessExtendedRights.Modify);
        SetProperty(value);
      }
    }

    public bool  CancelEnabled
    {
      get => GetProperty<bool>();
      set
      {
        // Same gating as SaveEnabled: Cancel can only be enabled when the operator holds the
        // Modify right.
        value = value && Operator.AccessLevelRight.HasFlag(AccessExtendedRights.Modify);
        SetProperty(value);
      }
    }

    public bool SearchBoxEnabled
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public AccessLevelModel CurrentAccessLevel { get; set; }

    public DoorAccessLevelModel DoorModel
    {
      get => GetProperty<DoorAccessLevelModel>();
      set => SetProperty(value);
    }

    public IEnumerable<ConnectionFieldModel> ConnectionList
    {
      get => GetProperty<IEnumerable<ConnectionFieldModel>>();
      set => SetProperty(value);
    }

    public bool IsSite
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    public string DoorViewHeaderText
    {
      get => GetProperty<string>();
      set => SetProperty(value);
    }

    public NComboBoxItem SelectedDataRootComboBoxItem
    {
      get => GetProperty<NComboBoxItem>();
      // Setting the combo item also sets SelectedDataRoot from its Tag; a null item yields a null
      // root and resets the screen.
      set
      {
        SetProperty(value);
        SelectedDataRoot = (DataRootModel)value?.Tag;
      }
    }

    public DataRootModel SelectedDataRoot
    {
      get => GetProperty<DataRootModel>();
      set
      {
        // The value is stored before the UI flags change, so handlers reacting to those flags
        // already see the new root.
        SetProperty(value);

        if (value != null)
        {
          // Add and the add-continue prompt both follow the New right, so an operator without it
          // sees the list but cannot create.
          AddEnabled = Operator.AccessLevelRight.HasFlag(AccessExtendedRights.New);
          SelectAddContinueVisibility = Operator.AccessLevelRight.HasFlag(AccessExtendedRights.New) ? ENVisibility.Visible : ENVisibility.Collapsed;
          PlaceHolderVisibility = ENVisibility.Collapsed;
          AccessLevelVisibility = ENVisibility.Visible;
          LeftControlVisibility = ENVisibility.Visible;
        }
        else
        {
          // With no root, every CRUD button is disabled and all content panels collapse back to
          // the placeholder state set in the constructor.
          AddEnabled = false;
          SelectAddContinueVisibility = ENVisibility.Collapsed;
          EditEnabled = false;
          DuplicateEnabled = false;
          DeleteEnabled = false;
          PlaceHolderVisibility = ENVisibility.Visible;
          AccessLevelVisibility = ENVisibility.Collapsed;
          DoorAccessLevelVisibility = ENVisibility.Collapsed;
          LeftControlVisibility = ENVisibility.Collapsed;
          NoDoorsVisibility = ENVisibility.Collapsed;
        }
      }
    }

    public DoorFieldModel SelectedDoor
    {
      get => GetProperty<DoorFieldModel>();
      set
      {
        SetProperty(value);
        // The door view header tracks the selected door's description and is cleared to an empty
        // string when no door is selected.
        DoorViewHeaderText = value == null ? string.Empty : value.Description;
      }
    }

    public AccessLevelFieldModel SelectedAccessLevel
    {
      get => GetProperty<AccessLevelFieldModel>();
      set
      {
        SetProperty(value);
        if (value is not null)
        {
          // Edit follows the View right rather than Modify, and Duplicate follows Duplicate;
          // Delete is not set here but in LoadDataAsync, once the full access level is known.
          EditEnabled = Operator.AccessLevelRight.HasFlag(AccessExtendedRights.View);
          DuplicateEnabled = Operator.AccessLevelRight.HasFlag(AccessExtendedRights.Duplicate);
        }
        else
        {
          // Deselecting disables Delete, Edit and Duplicate together.
          DeleteEnabled = false;
          EditEnabled = false;
          DuplicateEnabled = false;
        }
      }

    }

    public NListBoxSelection DoorOrAccessLevelSelection
    {
      get => GetProperty<NListBoxSelection>();
      set
      {
        SetProperty(value);
        // A null or empty selection clears both selections; otherwise only the first selected
        // item's Tag is inspected, so at most one of SelectedDoor and SelectedAccessLevel is
        // non-null.
        if (value == null || value.SelectedItems.Count == 0)
        {
          SelectedDoor = null;
          SelectedAccessLevel = null;
          return;
        }

        if (value.SelectedItems[0].Tag is AccessLevelFieldModel accessLevelModel)
        {
          SelectedAccessLevel = accessLevelModel;
          SelectedDoor = null;
        }
        else if (value.SelectedItems[0].Tag is DoorFieldModel doorModel)
        {
          SelectedDoor = doorModel;
          SelectedAccessLevel = null;
        }
        else
        {
          // Items whose Tag is neither an access level nor a door clear both selections.
          SelectedDoor = null;
          SelectedAccessLevel = null;

        }
      }
    }

    public bool IsSaltoTabVisible
    {
      get => GetProperty<bool>();
      set => SetProperty(value);
    }

    #region OperatorSpace
    public int OperatorSpaceDefaultSiteSelection
    {
      // Reads and writes go straight to the operator's stored space settings rather than to the
      // view model's own property storage.
      get => ApplicationContext.Current.OperatorSpace.AccessLevels.DefaultSite;
      set => ApplicationContext.Current.OperatorSpace.AccessLevels.DefaultSite=value;
    }

    public int OperatorSpaceDefaultAccessLevelSelection
    {
      // Returns the first monitored access level id, or 0 when the monitored collection is empty.
      get => ApplicationContext.Current.OperatorSpace.AccessLevels.Monitored.ToList().ElementAtOrDefault(0);
      // Assigning replaces the whole monitored collection with one holding only the given id.
      set => ApplicationContext.Current.OperatorSpace.AccessLevels.Monitored = new System.Collections.ObjectModel.ObservableCollection<int>() { value };
    }

    public bool OperatorSpaceAccessLevelDoorViewSelected
    {
      get => ApplicationContext.Current.OperatorSpace.AccessLevels.AccessLevelDoorViewSelected;
      set => ApplicationContext.Current.OperatorSpace.AccessLevels.AccessLevelDoorViewSelected = value;
    }
    #endregion
    /// <summary>
    /// Swallows only cancellation; other service exceptions propagate to the caller. The three
    /// result collections are replaced on each call, so rows from an earlier selection never carry
    /// over.
    /// </summary>
    public async Task LoadDataAsync(CancellationToken cancellationToken = default)
    {
      try
      {
        Task.Run(() => NoDoorsVisibility = ENVisibility.Collapsed);
        AccessLevelSchedules = new List<AccessLevelScheduleModel>();
        AccessLevelDoorGroupSchedules = new List<AccessLevelScheduleModel>();
        DoorAccessLevels = new List<DoorAccessLevelModel>();
        // Connections are fetched only when the list is missing or empty, so later calls reuse the
        // first non-empty result.
        if (ConnectionList == null || !ConnectionList.Any())
          ConnectionList = await GetConnectionAsync(cancellationToken);

        if (SelectedDataRoot != null)
        {
          Schedules = await GetSchedulesAsync(cancellationToken);
          LoadDoorListAsync(SelectedDataRoot.Id, false, DoorExtraFieldType.All, cancellationToken);          
        }

        // The loaded branch depends on the first selected item's Tag: an access level fills the
        // schedule collections, a door fills DoorAccessLevels, and anything else loads neither.
        var accessLevelModel = DoorOrAccessLevelSelection?.FirstSelected?.Tag as AccessLevelFieldModel;

        if (accessLevelModel != null)
        {
          AccessLevelVisibility = ENVisibility.Visible;
          CurrentAccessLevel = await ApplicationContext.Current.AccessLevelService.GetAsync(accessLevelModel.Id, cancellationToken);
          // Net effect of these lines: Delete is enabled only when the operator has the Delete
          // right and the access level's AllValId is not true.
          if (Operator.AccessLevelRight.HasFlag(AccessExtendedRights.Delete)) DeleteEnabled = true;
          else if (Operator.AccessLevelRight.HasFlag(AccessExtendedRights.Delete) && CurrentAccessLevel.AllValId != true)
            DeleteEnabled = true;
          else DeleteEnabled = false;
          if (CurrentAccessLevel.AllValId == true) DeleteEnabled = false;
          // The door-group list for the root is fetched once, before the loop, and is searched in
          // memory for every group item; SelectedDataRoot must be non-null here.
          var floorDoors = await ApplicationContext.Current.DoorService
          .GetDoorGroupListOwnerAsync(SelectedDataRoot.Id, includeUndefined: false, doorGroupExtraFieldType: DoorExtraFieldType.All, cancellationToken);
          foreach (var accessLevelItem in CurrentAccessLevel.AccessLevelItems)
          {

            DoorFieldModel accessDoor;
            bool isDoorGroup;
            // Items whose ScheduleId is 0 produce no row; all others become one row in either the
            // door or the door-group collection.
            if (accessLevelItem.ScheduleId.Value != 0)
            {
              // A non-negative FloorGroupId means the item names a single door, fetched from the
              // service; a negative one means a door group, looked up in the list fetched above,
              // and yields null if no group matches.
              if (accessLevelItem.FloorGroupId >= 0)
              {
                accessDoor = await ApplicationContext.Current.DoorService
                .GetAsync(accessLevelItem.DoorId.Value,
                 DoorExtraFieldType.All,
                     cancellationToken);
                isDoorGroup = false;
              }
              else
              {

                accessDoor = floorDoors.Where(x => x.Id == accessLevelItem.DoorId.Value).FirstOrDefault();
                isDoorGroup = true;
              }

              ScheduleModel accessSchedule = null;
              // Schedule id -1 produces a placeholder named with SR.Restricted and no intervals;
              // any other id is served from loadedSchedules or fetched once and cached. For
              // example, two items both using schedule 7 cause one service call.
              if (accessLevelItem.ScheduleId.Value != -1)
              {
                if (loadedSchedules.ContainsKey(accessLevelItem.ScheduleId.Value))
                {
                  accessSchedule = loadedSchedules[accessLevelItem.ScheduleId.Value];
                }
                else
                {
                  accessSchedule = await ApplicationContext.ScheduleService.GetAsync(accessLevelItem.ScheduleId.Value, cancellationToken);
                  loadedSchedules.Add(accessLevelItem.ScheduleId.Value, accessSchedule);
                }
              }
              else
              {
                accessSchedule = new ScheduleModel()
                {
                  Id = -1,
                  PrimaryName = SR.Restricted,
                  SecondaryName = SR.Restricted,
                  Intervals = new List<ScheduleIntervalModel>()
                };
              }

              var accessLevelScheduleModel = new AccessLevelScheduleModel
              {
                Door = accessDoor,
                Schedule = accessSchedule
              };

              if (isDoorGroup)
                this.AccessLevelDoorGroupSchedules.Add(accessLevelScheduleModel);
              else
                this.AccessLevelSchedules.Add(accessLevelScheduleModel);

            }
          }
        }
        else
        {
          var door = DoorOrAccessLevelSelection?.FirstSelected?.Tag as DoorFieldModel;

          if (door != null)
          {
            // In door mode DoorAccessLevels holds the single model returned for the selected door,
            // and Delete is disabled.
            DoorAccessLevelVisibility = ENVisibility.Visible;
            var doorModel = await ApplicationContext.Current.DoorService.GetAccessLevelDoorAsync(door.Id, cancellationToken);
            DeleteEnabled = false;
            this.DoorAccessLevels.Add(doorModel);
          }
        }

        // Runs after the collections are filled, because the empty check reads DoorAccessLevels.
        CheckDoorViewEmptyState();

        ListBoxSelectionChanged?.Invoke(this, new SelectionChangedEventArgs { SelectedItem = DoorOrAccessLevelSelection?.FirstSelected });
      }
      catch (OperationCanceledException)
      {
        // ignored
      }
    }

    public async Task<bool> SaveDoorView(CancellationToken cancellationToken)
    {
      try
      {
        // DoorModel must be set before calling; any failure is shown in a detailed error dialog
        // and reported as false instead of thrown.
        await ApplicationContext.Current.DoorService.SetAccessLevelDoorAsync(DoorModel.Id, DoorModel, cancellationToken);
        return true;
      }
      catch (Exception ex)
      {
        ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
        return false;
      }
    }

    /// <summary>
    /// Acts only while the door view is visible; when it is collapsed, no flag is touched.
    /// </summary>
    public void CheckDoorViewEmptyState()
    {
      // An empty door list shows the no-doors panel, hides the table, header and access-level
      // panels, and turns off Save and Cancel.
      if (DoorAccessLevelVisibility == ENVisibility.Visible && !DoorAccessLevels.Any())
      {
        NoDoorsVisibility = ENVisibility.Visible;
        NoAccessPanelVisibility = ENVisibility.Collapsed;
        DoorViewTablePanelVisibility = ENVisibility.Collapsed;
        HeaderDoorViewPanelVisibility = ENVisibility.Collapsed;
        AccessLevelVisibility = ENVisibility.Collapsed;
        SaveEnabled = false;
        CancelEnabled = false;
        return;
      }

      if (DoorAccessLevelVisibility == ENVisibility.Visible)
      {
        // With doors present, Save and Cancel are requested on, but their setters still drop them
        // to false without the Modify right.
        SaveEnabled = true;
        CancelEnabled = true;
        NoDoorsVisibility = ENVisibility.Collapsed;
        DoorViewTablePanelVisibility = ENVisibility.Visible;
        HeaderDoorViewPanelVisibility = ENVisibility.Visible;
      }
    }

    public void SetIsSite(CancellationToken cancellationToken)
    {
      // Both ConnectionList and SelectedDataRoot must be set. The root counts as a site when its
      // matching connection has GsiType "3" or its Component is Site.
      var connection = ConnectionList.FirstOrDefault(q => q.Id == SelectedDataRoot.Id);
      if ((connection != null && connection.GsiType == "3") || SelectedDataRoot.Component == ComponentType.Site)
      {
        IsSite = true;
      }
      else
      {
        IsSite = false;
      }
    }

    public async Task<bool> DeleteAccessLevel()
    {
      // Deletion is attempted only if the user confirms with OK, because && short-circuits;
      // SelectedAccessLevel must be non-null at that point.
      var result = ApplicationContext.Current.WindowManager.ShowDeleteConfirmation(null, SR.DeleteTheAccessLevel, SR.DeleteTheAccessLevelText, true);

      return result.WindowResult == ENWindowResult.OK && await DeleteAccessLevelAsync(SelectedAccessLevel.Id);
    }

    /// <summary>
    /// Keyed by the selected root's id: the first call for a root fetches its standard schedule
    /// list and caches it, and later calls return that same result without a service call.
    /// </summary>
    public async Task<IEnumerable<ScheduleFieldModel>> GetSchedulesAsync(CancellationToken cancellationToken = default)
    {
      if (loadedScheduleList.ContainsKey(SelectedDataRoot.Id))
      {
        return loadedScheduleList[SelectedDataRoot.Id];
      }

      var getSchedules = await ApplicationContext.ScheduleService
        .GetListOwnerAsync(SelectedDataRoot.Id, false, ScheduleExtraFieldType.Standard, cancellationToken);

      loadedScheduleList.Add(SelectedDataRoot.Id, getSchedules);
      
      return getSchedules;
    }

    private async Task<bool> DeleteAccessLevelAsync(int accessLevelId, CancellationToken cancellationToken = default)
    {
      return await ApplicationContext.Current.AccessLevelService.DeleteAsync(accessLevelId, cancellationToken);
    }

    private Task<IEnumerable<ConnectionFieldModel>> GetConnectionAsync(CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.ConnectionService.GetListAsync(ConnectionExtraFieldType.All, cancellationToken);
    }

    public Task<IEnumerable<DoorFieldModel>> GetDoorListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.DoorService.GetListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
    }

    public async Task GetFloorsAsync(CancellationToken cancellationToken)
    {
      try
      {
        // Keeps the first floor group returned by the service at the head of the list and sorts
        // the rest by Description. For example [X, Zeta, Beta] becomes [X, Beta, Zeta].
        var floorList = (await ApplicationContext.Current.GroupService.GetFloorGroupOwnerAsync(SelectedDataRoot.Id, cancellationToken)).ToList();

        if (floorList!=null && floorList.Any())
        {
          var firstFloor = floorList[0];
          floorList.RemoveAt(0);
          floorList = floorList.OrderBy(f => f.Description).ToList();
          floorList.Insert(0, firstFloor);
        }
        FloorGroupList = floorList;
      }
      catch (OperationCanceledException)
      {
        
      }
    }

    /// <summary>
    /// Replaces DoorListModel with the owner's doors from the door service, which updates anything
    /// bound to it.
    /// </summary>
    public async Task LoadDoorListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken)
    {
      DoorListModel = await ApplicationContext.Current.DoorService.GetListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
    }
  }
}
