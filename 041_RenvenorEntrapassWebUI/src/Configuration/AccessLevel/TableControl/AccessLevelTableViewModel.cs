/*
 * Backs an access-level table by loading schedules, access levels and doors through the
 * ApplicationContext services, filtering them, and writing row edits back into
 * DoorAccessLevelModel. All state lives in properties kept through GetProperty/SetProperty.
 * ThemeTable stores the body and header that the private cell-theming helpers read, so it must run
 * before they do. GetDoorAccessLevelModel and IsDirtyCheck compare or copy the row controls in
 * TableModelList against DoorAccessLevelItems.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl
{
  public class AccessLevelTableViewModel : ViewModelBase
  {
    public ICollection<ScheduleFieldModel> ScheduleList
    {
      get { return GetProperty<ICollection<ScheduleFieldModel>>("ScheduleList"); }
      set { SetProperty(value, "ScheduleList"); }
    }

    public List<AccessLevelFieldModel> AccessLevelList
    {
      get { return GetProperty<List<AccessLevelFieldModel>>("AccessLevelList"); }
      set { SetProperty(value, "AccessLevelList"); }
    }

    public IList<AccessLevelTableRowControl> TableModelList
    {
      get { return GetProperty<IList<AccessLevelTableRowControl>>("TableModelList"); }
      set { SetProperty(value, "TableModelList"); }
    }

    public DoorAccessLevelModel DoorAccessLevelModel
    {
      get { return GetProperty<DoorAccessLevelModel>("DoorAccessLevelModel"); }
      set { SetProperty(value, "DoorAccessLevelModel"); }
    }

    public bool ShowFloorGroup
    {
      get { return GetProperty<bool>("ShowFloorGroup"); }
      set { SetProperty(value, "ShowFloorGroup"); }
    }

    public bool IsSite
    {
      get { return GetProperty<bool>("IsSite"); }
      set { SetProperty(value, "IsSite"); }
    }

    /// <summary>
    /// Set only by ThemeTable; the theming helpers below read it to get the rows whose cells they
    /// style.
    /// </summary>
    private CTableBody TableBody
    {
      get { return GetProperty<CTableBody>("TableBody"); }
      set { SetProperty(value, "TableBody"); }
    }

    private CTableHeader TableHeader
    {
      get { return GetProperty<CTableHeader>("TableHeader"); }
      set { SetProperty(value, "TableHeader"); }
    }

    public AccessLevelItemModel SelectedAccessLevelItem
    {
      get { return GetProperty<AccessLevelItemModel>("SelectedAccessLevelItem"); }
      set { SetProperty(value, "SelectedAccessLevelItem"); }
    }

    public bool DoorViewTable
    {
      get { return GetProperty<bool>("DoorViewTable"); }
      set { SetProperty(value, "DoorViewTable"); }
    }

    public async Task LoadScheduleListOwnerAsync(int ownerId, CancellationToken cancellationToken)
    {
      var result = await ApplicationContext.Current.ScheduleService.GetListOwnerAsync(ownerId, false, ScheduleExtraFieldType.Standard, cancellationToken);
      ScheduleList = result.OrderBy(q => q.Description).ToList();

    }

    /// <summary>
    /// Makes one GetScheduleByIdAsync request per schedule and drops any schedule whose Extended
    /// flag is true. The loop runs over the list first fetched, while Schedules is rebound to a
    /// growing Where chain, so each removal applies when the result is ordered by Description. If
    /// the service returns null, ScheduleList keeps its previous value.
    /// </summary>
    public async Task LoadListNoExtendedByOwnerAsync(int ownerId, CancellationToken cancellationToken)
    {
      var Schedules = await ApplicationContext.Current.ScheduleService.GetListOwnerAsync(ownerId, false, ScheduleExtraFieldType.Standard, cancellationToken);
      if (Schedules != null)
      {
        foreach (var schedule in Schedules)
        {
          var shd = await GetScheduleByIdAsync(schedule.Id, cancellationToken);
          if (shd.Extended.GetValueOrDefault())
          {
            Schedules = Schedules.Where(sch => sch.Id != schedule.Id);
          }
        }
        ScheduleList = Schedules.OrderBy(q => q.Description).ToList();
      }
    }

    /// <summary>
    /// DoorAccessLevelModel must be set before this runs. Each access level is fetched in full, and
    /// those with AllValId true are removed. The loop walks a ToList copy because RemoveAll changes
    /// AccessLevelList while the loop runs. Door items whose AccessLevelId no longer matches a
    /// remaining level are then pruned, and AccessLevelCount is reset to the pruned count.
    /// </summary>
    public async Task LoadAccessLevelListByOwnerAsync(int ownerId, CancellationToken cancellationToken = default)
    {
      AccessLevelList = (await ApplicationContext.Current.AccessLevelService.GetListByOwnerAsync(ownerId, cancellationToken)).ToList();
      foreach (var item in AccessLevelList.ToList())
      {
        var detailedAccessLevel = await ApplicationContext.Current.AccessLevelService.GetAsync(item.Id, cancellationToken);
        if (detailedAccessLevel.AllValId == true)
        {
          AccessLevelList.RemoveAll(x => x.Id == detailedAccessLevel.Id);
        }
      }
      DoorAccessLevelModel.DoorAccessLevelItems = DoorAccessLevelModel.DoorAccessLevelItems.Where(x => AccessLevelList.Any(y => y.Id == x.AccessLevelId)).ToList();
      DoorAccessLevelModel.AccessLevelCount = DoorAccessLevelModel.DoorAccessLevelItems.Count;
    }

    public Task<IEnumerable<DoorFieldModel>> GetDoorListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.DoorService.GetListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
    }

    /// <summary>
    /// Returns null rather than throwing when the service raises SecurityRestrictedException, so
    /// callers must handle a null schedule.
    /// </summary>
    public async Task<ScheduleModel> GetScheduleAsync(int ownerId, CancellationToken cancellationToken)
    {
      try
      {
        return await ApplicationContext.Current.ScheduleService.GetAsync(ownerId, cancellationToken);
      }
      catch (SecurityRestrictedException)
      {
        return null;
      }
    }

    public async Task<DoorFieldModel> GetDoorAsync(int doorId, CancellationToken cancellationToken)
    {
      return await ApplicationContext.Current.DoorService.GetAsync(doorId, DoorExtraFieldType.ListItems, cancellationToken);
    }

    /// <summary>
    /// Fixed columns come first, and the colour-code block starts right after them. For example,
    /// with neither ShowFloorGroup nor IsSite set, column 0 is information, column 1 is the door
    /// combo box, and colour codes start at 2. The last call restyles header columns 0 and 1 only,
    /// overriding whatever header class the branches gave them, while body cells keep theirs.
    /// </summary>
    public void ThemeTable(CTableBody tableBody, CTableHeader tableHeader)
    {
      TableBody = tableBody;
      TableHeader = tableHeader;
      if (ShowFloorGroup)
      {
        if (IsSite)
        {
          TableCellTheme(0, 0, "AccessLevelTableFloorGroupBodyCell");
          TableCellTheme(1, 1, "AccessLevelTableInformationBodyCell");
          TableCellTheme(2, 2, "AccessLevelTableDoorComboBoxBodyCell");
          TableCellTheme(3, 3, "AccessLevelTableFloorGroupBodyCell");
          ThemeColorCode(4, 14);
        }
        else
        {
          if (DoorViewTable)
          {
            TableCellTheme(0, 0, "AccessLevelTableInformationBodyCell");
            TableCellTheme(1, 2, "AccessLevelTableDoorComboBoxBodyCell");
            ThemeColorCode(3, 13);
          }
          else
          {
            TableCellTheme(0, 0, "AccessLevelTableInformationBodyCell");
            TableCellTheme(1, 1, "AccessLevelTableDoorComboBoxBodyCell");
            TableCellTheme(2, 2, "AccessLevelTableFloorGroupBodyCell");
            ThemeColorCode(3, 13);
          }
        }
      }
      else
      {
        if (IsSite)
        {
          TableCellTheme(0, 0, "AccessLevelTableFloorGroupBodyCell");
          TableCellTheme(1, 1, "AccessLevelTableInformationBodyCell");
          TableCellTheme(2, 2, "AccessLevelTableDoorComboBoxBodyCell");
          ThemeColorCode(3, 13);
        }
        else
        {
          TableCellTheme(0, 0, "AccessLevelTableInformationBodyCell");
          TableCellTheme(1, 1, "AccessLevelTableDoorComboBoxBodyCell");
          ThemeColorCode(2, 12);
        }
      }
      TableHeaderCellTheme(0, 1, "AccessLevelTableHeaderCell");
    }

    /// <summary>
    /// Arguments are evaluated left to right, so each "i += n" is read as the end column only after
    /// the start column has been read. Tracing start 2: weekday header and body cover 2–6 and i
    /// becomes 6; weekend covers 7–8 and i becomes 8; holiday covers 9–12 and i becomes 12. That
    /// makes eleven columns ending at the endCellNumber the callers pass.
    /// </summary>
    private void ThemeColorCode(int startCellNumber, int endCellNumber)
    {
      var i = startCellNumber;
      TableHeaderCellTheme(startCellNumber, i + 4, "AccessLevelTableWeekDayHeaderCell");
      TableBodyCellTheme(i, i += 4, "AccessLevelTableWeekDayBodyCell");
      TableHeaderCellTheme(i + 1, i + 2, "AccessLevelTableWeekendHeaderCell");
      TableBodyCellTheme(i + 1, i += 2, "AccessLevelTableWeekendBodyCell");
      TableHeaderCellTheme(i + 1, i + 4, "AccessLevelTableHolidayHeaderCell");
      TableBodyCellTheme(i + 1, i += 4, "AccessLevelTableHolidayBodyCell");
    }

    /// <summary>
    /// Every body row must have at least endCellNumber + 1 cells, or the Cells index fails.
    /// TableBody.Count is used as the row count.
    /// </summary>
    private void TableBodyCellTheme(int startCellNumber, int endCellNumber, string userClass)
    {
      for (var i = startCellNumber; i <= endCellNumber; ++i)
      {
        for (var j = 0; j < TableBody.Count; ++j)
        {
          TableBody.Rows[j].Cells[i].UserClass = userClass;
        }
      }
    }

    /// <summary>
    /// Styles the same column range in every header row, so multi-row headers are themed
    /// consistently.
    /// </summary>
    private void TableHeaderCellTheme(int startCellNumber, int endCellNumber, string userClass)
    {
      for (var i = 0; i < TableHeader.Count; ++i)
      {
        for (var j = startCellNumber; j <= endCellNumber; ++j)
        {
          TableHeader.Rows[i].Cells[j].UserClass = userClass;
        }
      }
    }

    /// <summary>
    /// Applies one class to both the body and the header for the given column range.
    /// </summary>
    private void TableCellTheme(int startCellNumber, int endCellNumber, string userClass)
    {
      TableBodyCellTheme(startCellNumber, endCellNumber, userClass);
      TableHeaderCellTheme(startCellNumber, endCellNumber, userClass);
    }

    /// <summary>
    /// Matching is by reference, not by value, so only the exact model instance held by a row is
    /// accepted. Otherwise the previous selection is kept.
    /// </summary>
    public void SelectedRow(AccessLevelItemModel selectedAccessModel)
    {
      if (TableModelList.ToList().Exists(q => ReferenceEquals((q as AccessLevelTableRowControl).AccessLevelItemModel, selectedAccessModel)))
      {
        SelectedAccessLevelItem = selectedAccessModel;
      }
    }

    /// <summary>
    /// Replaces each item by index with the edited AccessLevelDoorItem from the row at that
    /// position. This assumes rows and items are in the same order and that there are at least as
    /// many rows as items. When TableModelList is null, the items are reassigned unchanged. The
    /// same DoorAccessLevelModel instance is updated and returned.
    /// </summary>
    public DoorAccessLevelModel GetDoorAccessLevelModel()
    {
      var modelList = DoorAccessLevelModel.DoorAccessLevelItems.ToList();
      var tableModelList = TableModelList?.Select(a => a as AccessLevelTableRowControl)?.ToList();
      if (tableModelList != null)
        for (var i = 0; i < modelList.Count; ++i)
        {
          modelList[i] = tableModelList[i].AccessLevelDoorItem;
        }
      DoorAccessLevelModel.DoorAccessLevelItems = modelList;
      return DoorAccessLevelModel;
    }

    /// <summary>
    /// Returns true as soon as any row's schedule differs from its default, or its floor group
    /// differs while floor groups are shown. Null defaults compare as 0, so a row with ScheduleId 0
    /// and no DefaultScheduleId is not dirty. Returns false when there is no table, no model, or no
    /// items.
    /// </summary>
    public bool IsDirtyCheck()
    {
      if (TableModelList != null && DoorAccessLevelModel != null && DoorAccessLevelModel.DoorAccessLevelItems.Any())
      {
        foreach (var item in TableModelList)
        {
          if (item.AccessLevelDoorItem.FloorGroupId != item.DefaultFloorGroupId.GetValueOrDefault() && ShowFloorGroup)
            return true;
          if (item.AccessLevelDoorItem.ScheduleId != item.DefaultScheduleId.GetValueOrDefault())
            return true;
        }
      }
      return false;
    }

    public async Task<IEnumerable<DoorFieldModel>> GetDoorGroupListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken)
    {
      return await ApplicationContext.Current.DoorService.GetDoorGroupListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
    }

    /// <summary>
    /// LoadListNoExtendedByOwnerAsync calls this once per schedule to read its Extended flag.
    /// </summary>
    public async Task<ScheduleModel> GetScheduleByIdAsync(int scheduleId, CancellationToken cancellationToken = default)
    {
      return await ApplicationContext.ScheduleService
                                    .GetAsync(scheduleId, cancellationToken);
    }

    /// <summary>
    /// Looks up the door by DoorAccessLevelModel.Id and returns false when the door is not found or
    /// its FkUnlockScheduleAllowExtended flag is null.
    /// </summary>
    public async Task<bool> AllowExtendedSchedules(CancellationToken cancellationToken = default)
    {
      var door = await ApplicationContext.DoorService.GetAsync(DoorAccessLevelModel.Id, cancellationToken);
      return door?.FkUnlockScheduleAllowExtended ?? false;
    }

  }
}
