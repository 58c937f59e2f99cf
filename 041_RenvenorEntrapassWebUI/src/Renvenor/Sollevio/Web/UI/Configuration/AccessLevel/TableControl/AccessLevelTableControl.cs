/*
 * Builds and refreshes an access-level grid in which each row pairs a door, door group or access
 * level with a schedule, an optional floor-group column and eleven interval panels for seven
 * weekdays and four holidays. Each load method clears the table, rebuilds viewModel.TableModelList
 * from the models passed in, and sets viewModel.ShowFloorGroup from whether an elevator cab was
 * seen. It then hands off to CreateAccessLevelTableRows or, for the door view,
 * CreateDoorViewTableRows, which lay out header and body, theme the table and place the
 * current-time bar. Body rows are tagged with their item model so a mouse-down can raise
 * SelectedAccessLevelItemChange, and UpdateTable later refreshes one row in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl
{
    /// <summary>
    /// Only tableContainer is handed out as the widget; table and timerBar are siblings inside it,
    /// so timerBar is placed over the table by absolute X and Y rather than by layout.
    /// </summary>
    public class AccessLevelTableControl : ControlBase
    {
        /// <summary>
        /// Every load method sets this true and UpdateTable sets it false; while it is false,
        /// CreateAccessLevelTableRows reuses each row's existing interval panels instead of calling
        /// CreateIntervalPanels again, and it stays false until the next load.
        /// </summary>
        private bool CreateNewPanels { get; set; } = true;
        /// <summary>
        /// Backing value for IsSite; ShowWarningSymbol can clear viewModel.IsSite without touching
        /// this field, and CreateAccessLevelTableRows copies this value back into the view model on
        /// every rebuild.
        /// </summary>
        private bool isSite;
        /// <summary>
        /// Fixed by the constructor and read by CreateTableHeader and the first load overload; the
        /// second load overload and LoadAccessLevelTemplateTable take their own isDoorGroup
        /// parameter, which hides this field inside them.
        /// </summary>
        private bool isDoorGroup;
        /// <summary>
        /// LoadDoorViewTableAsync replaces this instance with a new one, so any view-model state
        /// set earlier, such as IsSite or ShowFloorGroup, is not carried into the door view.
        /// </summary>
        private AccessLevelTableViewModel viewModel = new AccessLevelTableViewModel();

        private NUserPanel tableContainer;
        /// <summary>
        /// Thin vertical marker for the current day and time of day; CreateCurrentTimeWatcher
        /// repositions it after every rebuild, and its position changes only when that method runs
        /// again.
        /// </summary>
        private NUserPanel timerBar;
        protected CTable table;

        /// <summary>
        /// Raised only from TableRow_MouseDown and only while a handler is attached; the argument
        /// is viewModel.SelectedAccessLevelItem after viewModel.SelectedRow has been given the
        /// clicked row's tag.
        /// </summary>
        public event EventHandler<AccessLevelItemModel> SelectedAccessLevelItemChange;

        /// <summary>
        /// Set true when the table holds only a placeholder row: a door group whose level has
        /// AllValId set, no usable items, or an empty door list. LoadAccessLevelTemplateTable does
        /// not change it.
        /// </summary>
        public bool IsEmpty { get; set; }

        public bool ShowFloorGroup => viewModel.ShowFloorGroup;

        public int OwnerId { get; set; }

        /// <summary>
        /// Supplied by the caller before a load; read by the loaders, UpdateTable and
        /// CreateDoorViewTableRows to turn a FloorGroupId into a description. It must be non-null
        /// before CreateDoorViewTableRows runs with floor groups shown, because that branch
        /// enumerates it directly.
        /// </summary>
        public ICollection<FloorGroupFieldModel> FloorGroupList { get; set; }

        public bool IsSite
        {
            get
            {
                return isSite;
            }
            set
            {
                isSite = value;
                // Written to both places so that the next call to ShowWarningSymbol sees the new
                // value without waiting for a rebuild.
                viewModel.IsSite = value;
            }
        }

        private CTableRow PreviousRow { get; set; }

        public AccessLevelTableControl(ENSelectionMode? selectionMode = null, bool isDoorGroup = false)
        {
            // Must run first, because it creates table, which the next line dereferences.
            InitializeComponents();

            table.SelectionMode = selectionMode;

            this.isDoorGroup = isDoorGroup;
        }

        public override NWidget GetWidget()
        {
            return tableContainer;
        }

        /// <summary>
        /// Column order is an optional untitled warning column, the item column, Schedule, an
        /// optional FG column, three-letter day names and four holidays, giving 13 to 15 columns.
        /// The row builders add cells in the same order under the same two tests, so any column
        /// added here must also be added there. Because ShowWarningSymbol, once false, stays false
        /// until IsSite is copied back, header and body always agree on the warning column.
        /// </summary>
        public virtual void CreateTableHeader()
        {
            table.Header.Clear();

            if (viewModel.ShowFloorGroup)
            {
                if (ShowWarningSymbol())
                {
                    // The null entry is the heading of the warning-symbol column, which has no
                    // title text.
                    table.Header.Add(null,
                        viewModel.DoorViewTable ? SR.AccessLevel : isDoorGroup ? SR.DoorGroup : SR.Door,
                        SR.Schedule, SR.FG,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3),
                        SR.Thursday.Substring(0, 3), SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3),
                        SR.Sunday.Substring(0, 3), SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
                else
                {
                    table.Header.Add(viewModel.DoorViewTable ? SR.AccessLevel : isDoorGroup ? SR.DoorGroup : SR.Door,
                        SR.Schedule, SR.FG,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3),
                        SR.Thursday.Substring(0, 3), SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3),
                        SR.Sunday.Substring(0, 3), SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
            }
            else
            {
                if (ShowWarningSymbol())
                {
                    table.Header.Add(null,
                        viewModel.DoorViewTable ? SR.AccessLevel : isDoorGroup ? SR.DoorGroup : SR.Door,
                        SR.Schedule,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3),
                        SR.Thursday.Substring(0, 3), SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3),
                        SR.Sunday.Substring(0, 3), SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
                else
                {
                    table.Header.Add(viewModel.DoorViewTable ? SR.AccessLevel : isDoorGroup ? SR.DoorGroup : SR.Door,
                        SR.Schedule,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3),
                        SR.Thursday.Substring(0, 3), SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3),
                        SR.Sunday.Substring(0, 3), SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
            }
        }

        /// <summary>
        /// Builds one row per access-level item, looking up its schedule by ScheduleId and,
        /// separately, its door entry by DoorId in accessLevelScheduleList. Items without a door
        /// entry, or whose door is not in doorList, are dropped. For example, with items for doors
        /// 4 and 9 where only door 4 appears in both lists, one row is produced.
        /// </summary>
        public async Task LoadAccessLevelTableAsync(IEnumerable<AccessLevelScheduleModel> accessLevelScheduleList, AccessLevelModel currentAccessLevel, IEnumerable<DoorFieldModel> doorList)
        {
            IsEmpty = false;
            ClearTable();
            CreateNewPanels = true;

            viewModel.TableModelList = new List<AccessLevelTableRowControl>();

            var floorGroupInt = 0;
            if (isDoorGroup)
            {
                // A door group whose level is flagged AllValId shows one placeholder row and
                // ignores all of its items.
                if (currentAccessLevel.AllValId.Value)
                {
                    IsEmpty = true;
                    viewModel.TableModelList.Add(new AccessLevelTableRowControl());

                    CreateAccessLevelTableRows();
                    return;
                }
            }

            foreach (var accessLevelItem in currentAccessLevel.AccessLevelItems)
            {
                // Schedule could have been deleted, this might be "null"
                var accessLevelSchedule = accessLevelScheduleList.FirstOrDefault(q => q.Schedule?.Id == accessLevelItem.ScheduleId);

                // The door match is found independently of the schedule match, so a row can have a
                // door but no schedule when the schedule id matched nothing.
                var doorSchedule = accessLevelScheduleList.FirstOrDefault(q => q.Door?.Id == accessLevelItem.DoorId);

                if (doorSchedule == null)
                {
                    continue;
                }

                // Overwrites the Door on the entry from accessLevelScheduleList with the doorList
                // model, which supplies ElevatorCab, KtType and Description for the steps below;
                // the caller's list element is changed as a side effect.
                doorSchedule.Door = doorList.FirstOrDefault(d => d.Id == accessLevelItem.DoorId);

                if (doorSchedule.Door == null)
                {
                    continue;
                }

                var tableRow = new AccessLevelTableRowControl
                {
                    AccessLevelItemModel = accessLevelItem,
                    ScheduleIntervalList = accessLevelSchedule != null ? accessLevelSchedule.Schedule.Intervals.ToList() : new List<ScheduleIntervalModel>()
                };

                // Any elevator-cab row turns the floor-group column on for the whole table. For
                // example, three doors with one cab give floorGroupInt 1 and ShowFloorGroup true.
                if (doorSchedule.Door.ElevatorCab == true)
                {
                    floorGroupInt++;

                    if (accessLevelItem.FloorGroupId > 0 && FloorGroupList != null)
                    {
                        // The description stays null if FloorGroupId has no match in
                        // FloorGroupList.
                        tableRow.FloorGroupDescription = FloorGroupList.FirstOrDefault(q => q.Id == accessLevelItem.FloorGroupId)?.Description;
                        tableRow.EnableFloorGroup(true);
                    }
                }

                // When the schedule is missing, no schedule text is set and no warning can appear
                // for the row.
                if (accessLevelSchedule != null)
                {
                    if (DisplayWarningSign(doorSchedule.Door, accessLevelSchedule.Schedule))
                    {
                        tableRow.WarningSymbolVisibility = ENVisibility.Visible;
                    }

                    tableRow.SetScheduleText(accessLevelSchedule.Schedule.PrimaryName);
                }

                tableRow.SetAccessItemText(doorSchedule.Door.Description);
                viewModel.TableModelList.Add(tableRow);
            }
            
            // Insert an empty or invalid row
            if (!viewModel.TableModelList.Any())
            {
                IsEmpty = true;
                viewModel.TableModelList.Add(new AccessLevelTableRowControl());
            }

            // Has to be set before CreateAccessLevelTableRows, because both the header and the
            // cell layout branch on it.
            viewModel.ShowFloorGroup = floorGroupInt > 0;

            CreateAccessLevelTableRows();
        }

        /// <summary>
        /// Drives the rows from the door list instead of the items: every door gets a row, sorted
        /// by Description, and doors the level has no item for get a synthesized item with no
        /// schedule. Unlike the other overload, this can therefore list doors that the level does
        /// not grant, and it fetches each schedule through the view model.
        /// </summary>
        public async Task LoadAccessLevelTableAsync(AccessLevelModel currentAccessLevel, IEnumerable<DoorFieldModel> doorList, bool isDoorGroup = false)
        {
            IsEmpty = false;
            ClearTable();
            CreateNewPanels = true;

            viewModel.TableModelList = new List<AccessLevelTableRowControl>();

            var floorGroupInt = 0;

            // The list is sorted here by door description, and CreateAccessLevelTableRows sorts
            // again by label text, which is set from the same description.
            var sortedDoorList = doorList.ToList().OrderBy(q => q.Description).ToList();
            var accessLevelItemList = currentAccessLevel.AccessLevelItems.ToList();

            for (var i = 0; i < sortedDoorList.Count; i++)
            {
                var accessLevelItem = accessLevelItemList.FirstOrDefault(q => q.DoorId == sortedDoorList[i].Id);

                if (accessLevelItem == null)
                {
                    // The synthesized item carries FloorGroupId -1 for door groups and 0
                    // otherwise. AllowExtendedSchedule is true when any existing item allows it or
                    // when isDoorGroup is set. For example, items A (false) and B (true) give a
                    // new row for door C the value true.
                    accessLevelItem = new AccessLevelItemModel
                    {
                        DoorId = sortedDoorList[i].Id,
                        FloorGroupId = isDoorGroup ? -1 : 0,
                        ScheduleId = null,
                        AllowExtendedSchedule = accessLevelItemList.Any(x => x.AllowExtendedSchedule == true) || isDoorGroup ? true : false
                    };
                }
                var tableRow = CreateControl(() => new AccessLevelTableRowControl
                {
                    AccessLevelItemModel = accessLevelItem,
                    DoorModel = sortedDoorList[i]
                });
                tableRow.SetAccessItemText(sortedDoorList[i].Description);

                // Schedule could have been deleted, this might be "null"
                if (accessLevelItem?.ScheduleId is > 0)
                {
                    var schedule = await viewModel.GetScheduleAsync(accessLevelItem.ScheduleId.GetValueOrDefault(), CancellationToken);

                    tableRow.ScheduleIntervalList = schedule.Intervals.ToList();

                    tableRow.SetScheduleText(schedule.PrimaryName);

                    if (DisplayWarningSign(sortedDoorList[i], schedule))
                    {
                        tableRow.WarningSymbolVisibility = ENVisibility.Visible;
                    }
                }
                // Special case, this guarantees no schedule, it's in the access levels item, but not in the schedule list
                else if (accessLevelItem?.ScheduleId == -1)
                {
                    tableRow.SetScheduleText(SR.Restricted);
                    tableRow.ScheduleIntervalList = null;
                }

                if (sortedDoorList[i].ElevatorCab == true)
                {
                    floorGroupInt++;

                    // FloorGroupList must be non-null whenever an elevator-cab door has a
                    // FloorGroupId above 0, because it is searched here without a null check.
                    if (accessLevelItem?.FloorGroupId > 0)
                    {
                        tableRow.FloorGroupDescription = FloorGroupList.FirstOrDefault(q => q.Id == accessLevelItem.FloorGroupId)?.Description;
                        tableRow.EnableFloorGroup(true);
                    }
                }

                viewModel.TableModelList.Add(tableRow);
            }

            // Insert an empty or invalid row
            if (!sortedDoorList.Any())
            {
                // Since every door yields a row, an empty door list is the only way TableModelList
                // can be empty here.
                IsEmpty = true;
                viewModel.TableModelList.Add(new AccessLevelTableRowControl());
            }

            viewModel.ShowFloorGroup = floorGroupInt > 0;

            CreateAccessLevelTableRows();
        }

        /// <summary>
        /// Shows the level's all-doors settings: one schedule (AllSchedule) and one floor group
        /// (AllFloorGroup) are applied to every door in doorList. Each row gets a new item that
        /// keeps only AllowExtendedSchedule from the level's existing item for that door, or false
        /// when there is none.
        /// </summary>
        public async Task LoadAllValidTableAsync(AccessLevelModel currentAccessLevel, IEnumerable<DoorFieldModel> doorList)
        {
            IsEmpty = false;
            ClearTable();
            CreateNewPanels = true;

            viewModel.TableModelList = new List<AccessLevelTableRowControl>();

            if (isDoorGroup)
            {
                if (currentAccessLevel.AllValId.Value)
                {
                    IsEmpty = true;
                    viewModel.TableModelList.Add(new AccessLevelTableRowControl());

                    CreateAccessLevelTableRows();
                    return;
                }
            }

            var scheduleIntervalList = new List<ScheduleIntervalModel>();

            // Rows are built only when AllSchedule is positive and there are doors; otherwise the
            // floor-group column is off and one of the placeholder rows below is added.
            if (currentAccessLevel.AllSchedule > 0 && doorList.Any())
            {
                var schedule = new ScheduleModel { Intervals = new List<ScheduleIntervalModel>() };

                if (currentAccessLevel.AllSchedule > 0)
                {
                    // A single fetched schedule is shared by every row, so all rows show the same
                    // intervals, schedule name and ScheduleId.
                    schedule = await viewModel.GetScheduleAsync(currentAccessLevel.AllSchedule.GetValueOrDefault(), CancellationToken);
                }

                // A single cab door in the list turns floor-group display on for every row, not
                // only for cab rows.
                var elevatorCab = doorList.Any(q => q.ElevatorCab == true);
                var allFloorGroup = new FloorGroupFieldModel();

                foreach (var item in doorList)
                {
                    var accessLevelItem = currentAccessLevel.AccessLevelItems.FirstOrDefault(q => q.DoorId == item.Id);

                    var tableRow = new AccessLevelTableRowControl
                    {
                        ScheduleIntervalList = schedule != null ? schedule.Intervals.ToList() : null,
                        DoorModel = item
                    };
                    tableRow.SetAccessItemText(item.Description);
                    tableRow.SetScheduleText(schedule?.PrimaryName);

                    if (elevatorCab)
                    {
                        // The same AllFloorGroup lookup runs for every row and gives the same
                        // result each time; it stays null when FloorGroupList is null or has no
                        // match.
                        allFloorGroup = FloorGroupList?.FirstOrDefault(q => q.Id == currentAccessLevel.AllFloorGroup);
                        tableRow.FloorGroupDescription = allFloorGroup?.Description;
                        tableRow.EnableFloorGroup(true);
                    }

                    if (DisplayWarningSign(item, schedule))
                    {
                        tableRow.WarningSymbolVisibility = ENVisibility.Visible;
                    }

                    tableRow.AccessLevelItemModel =
                        new AccessLevelItemModel
                        {
                            DoorId = item.Id,
                            ScheduleId = schedule?.Id,
                            FloorGroupId = allFloorGroup is {Id: > 0} && elevatorCab ? allFloorGroup.Id : 0,
                            AllowExtendedSchedule = accessLevelItem != null ? accessLevelItem.AllowExtendedSchedule : false
                        };

                    viewModel.TableModelList.Add(tableRow);
                }

                viewModel.ShowFloorGroup = elevatorCab;
            }
            else
            {
                viewModel.ShowFloorGroup = false;
            }

            // Insert an empty or invalid row
            if (!doorList.Any())
            {
                IsEmpty = true;
                viewModel.TableModelList.Add(new AccessLevelTableRowControl());
            }
            else if (!viewModel.TableModelList.Any())
            {
                // This placeholder covers a non-empty door list with a non-positive AllSchedule;
                // IsEmpty stays false in this case.
                viewModel.TableModelList.Add(new AccessLevelTableRowControl());
            }

            CreateAccessLevelTableRows();
        }

        /// <summary>
        /// Fetches the owner's door groups or the full door list, then builds one row per template
        /// whose DoorId matches, with no schedule, so rows show only the door text and blank
        /// panels. Being async void, it returns to the caller at the first await and cannot be
        /// awaited, so the table is filled only after the fetch completes. When no template
        /// matches, no placeholder row is added.
        /// </summary>
        public async void LoadAccessLevelTemplateTable(List<AccessLevelTemplateModel> templateList, bool isDoorGroup, int ownerID = 0)
        {
            ClearTable();
            CreateNewPanels = true;

            viewModel.TableModelList = new List<AccessLevelTableRowControl>();

            var doorList = isDoorGroup ? await viewModel.GetDoorGroupListAsync(ownerID, false, DoorExtraFieldType.All, CancellationToken) : await viewModel.GetDoorListAsync(0, false, DoorExtraFieldType.All, CancellationToken);

            var floorGroupInt = 0;
            foreach (var template in templateList)
            {
                var accessLevelItem = new AccessLevelItemModel
                {
                    DoorId = template.DoorId.ToNullableInt32(),
                    FloorGroupId = isDoorGroup ? -1 : 0,
                    ScheduleId = null,
                    AllowExtendedSchedule = template.ExtendedSchedule,
                };

                var item = doorList.FirstOrDefault(q => q.Id == template.DoorId.ToInt32());

                if (item == null)
                {
                    continue;
                }

                var tableRow = new AccessLevelTableRowControl()
                {
                    AccessLevelItemModel = accessLevelItem,
                    DoorModel = item
                };

                // Templates whose DoorId has no match in the fetched list are skipped above.
                tableRow.SetAccessItemText(item.Description);

                // Floor-group display here follows the template's own ElevatorCab flag rather than
                // the fetched door model.
                if (template.ElevatorCab == true)
                {
                    floorGroupInt++;
                }

                viewModel.TableModelList.Add(tableRow);
            }

            viewModel.ShowFloorGroup = floorGroupInt > 0;

            CreateAccessLevelTableRows();
        }

        /// <summary>
        /// Door-centric view that uses only the first DoorAccessLevelModel in the list. It replaces
        /// the view model, loads the owner's access levels and either the schedules without
        /// extended entries or the full owner schedule list, depending on AllowExtendedSchedules.
        /// Each door access-level item then becomes a row with an editable schedule combo box. An
        /// empty list leaves the control untouched.
        /// </summary>
        public async Task LoadDoorViewTableAsync(IList<DoorAccessLevelModel> doorAccessLevelList)
        {
            if (doorAccessLevelList.Any())
            {
                viewModel = new AccessLevelTableViewModel
                {
                    DoorAccessLevelModel = doorAccessLevelList[0]
                };

                await viewModel.LoadAccessLevelListByOwnerAsync(OwnerId, CancellationToken);
                if (!(await viewModel.AllowExtendedSchedules(default)))
                {
                    await viewModel.LoadListNoExtendedByOwnerAsync(OwnerId, CancellationToken);
                }
                else
                {
                    await viewModel.LoadScheduleListOwnerAsync(OwnerId, CancellationToken);
                }
                var floorGroupInt = 0;

                viewModel.TableModelList = new List<AccessLevelTableRowControl>();
                foreach (var doorItem in viewModel.DoorAccessLevelModel.DoorAccessLevelItems)
                {
                    var tableRow = CreateControl(() => new AccessLevelTableRowControl(doorItem)
                    {
                            ScheduleList = viewModel.ScheduleList?.ToList()
                        }
                    );

                    viewModel.TableModelList.Add(tableRow);
                }

                // A single door model decides the floor-group column for every row in this view.
                if (viewModel.DoorAccessLevelModel.ElevatorCab == true)
                {
                    floorGroupInt++;
                }

                viewModel.ShowFloorGroup = floorGroupInt > 0;

                await CreateDoorViewTableRows();

                // Handlers are attached after the rows are built, and only to row controls present
                // in Controls.
                foreach (var rowControl in Controls.OfType<AccessLevelTableRowControl>())
                {
                    rowControl.ComboBoxChanged += RowControl_ComboBoxChanged;
                }
            }
        }

        /// <summary>
        /// Recomputes View.IsDirty from the view model on every combo-box change, rather than only
        /// raising it.
        /// </summary>
        private void RowControl_ComboBoxChanged(object sender, EventArgs e)
        {
            View.IsDirty = viewModel.IsDirtyCheck();
        }

        /// <summary>
        /// Door-view counterpart of CreateAccessLevelTableRows; its two branches differ only by the
        /// floor-group combo box and its column. For each row it awaits the interval panels, fills
        /// the schedule combo with Description text and Id as Tag, and labels the row with the
        /// matching access level's description. It then sorts by label and adds cells, with an
        /// all-empty row when there is nothing to show. This path does not call TagTableRows, so
        /// body rows keep no tag here.
        /// </summary>
        private async Task CreateDoorViewTableRows()
        {
            viewModel.DoorViewTable = true;
            // With IsSite false, ShowWarningSymbol returns false, so this view never has a warning
            // column; DoorViewTable makes the header read AccessLevel and changes the time-bar
            // offset.
            viewModel.IsSite = false;

            ClearTable();

            if (viewModel.ShowFloorGroup)
            {
                foreach (var tableRowItem in viewModel.TableModelList)
                {
                    await tableRowItem.CreateIntervalPanels();

                    if (tableRowItem.ScheduleList != null)
                    {
                        foreach (var item in tableRowItem.ScheduleList)
                        {
                            var comboBoxItem = new NComboBoxItem(item.Description) { Tag = item.Id };
                            tableRowItem.AddScheduleComboBoxItem(comboBoxItem);
                        }
                    }

                    // This branch requires FloorGroupList to be non-null, since it is enumerated
                    // without a check.
                    foreach (var item in FloorGroupList)
                    {
                        var comboBoxItem = new NComboBoxItem(item.Description) { Tag = item.Id };
                        tableRowItem.AddFloorGroupComboBoxItem(comboBoxItem);
                    }

                    var accessLevelItem = viewModel.AccessLevelList?.Find(q => q.Id == tableRowItem.AccessLevelDoorItem.AccessLevelId);

                    if (accessLevelItem != null)
                    {
                        tableRowItem.SetAccessItemText(accessLevelItem.Description);
                    }
                }

                // The sort comes after the loop because its key is the label text set inside the
                // loop.
                var sortedList = viewModel.TableModelList?.OrderBy(q => q.GetAccessItemText());
                if (sortedList != null && sortedList.Any())
                {
                    foreach (var tableRowItem in sortedList)

                    {
                        table.Body.Add(tableRowItem.GetAccessItemLabel(),
                                    tableRowItem.GetScheduleComboBox(),
                                    tableRowItem.GetFloorGroupComboBox(),
                                    tableRowItem.GetMondayPanel(),
                                    tableRowItem.GetTuesdayPanel(),
                                    tableRowItem.GetWednesdayPanel(),
                                    tableRowItem.GetThursdayPanel(),
                                    tableRowItem.GetFridayPanel(),
                                    tableRowItem.GetSaturdayPanel(),
                                    tableRowItem.GetSundayPanel(),
                                    tableRowItem.GetHoliday1Panel(),
                                    tableRowItem.GetHoliday2Panel(),
                                    tableRowItem.GetHoliday3Panel(),
                                    tableRowItem.GetHoliday4Panel());
                    }
                }
                else
                {
                    // Fourteen empty cells match the fourteen columns of this branch: label,
                    // schedule, floor group, seven days and four holidays.
                    table.Body.Add(new CTableCell[14]);
                }

                // Storing the sorted list keeps TableModelList in the same order as the body rows.
                viewModel.TableModelList = sortedList?.ToList();
            }
            else
            {
                foreach (var tableRowItem in viewModel.TableModelList)
                {
                    await tableRowItem.CreateIntervalPanels();

                    if (tableRowItem.ScheduleList != null)
                    {
                        foreach (var item in tableRowItem.ScheduleList)
                        {
                            var comboBoxItem = new NComboBoxItem(item.Description) { Tag = item.Id };
                            tableRowItem.AddScheduleComboBoxItem(comboBoxItem);
                        }
                    }

                    var accessLevelItem = viewModel.AccessLevelList?.Find(q => q.Id == tableRowItem.AccessLevelDoorItem.AccessLevelId);

                    if (accessLevelItem != null)
                    {
                        tableRowItem.SetAccessItemText(accessLevelItem.Description);
                    }
                }

                var sortedList = viewModel.TableModelList?.OrderBy(q => q.GetAccessItemText());
                if (sortedList != null && sortedList.Any())
                {
                    foreach (var tableRowItem in sortedList)
                    {
                        table.Body.Add(tableRowItem.GetAccessItemLabel(),
                                    tableRowItem.GetScheduleComboBox(),
                                    tableRowItem.GetMondayPanel(),
                                    tableRowItem.GetTuesdayPanel(),
                                    tableRowItem.GetWednesdayPanel(),
                                    tableRowItem.GetThursdayPanel(),
                                    tableRowItem.GetFridayPanel(),
                                    tableRowItem.GetSaturdayPanel(),
                                    tableRowItem.GetSundayPanel(),
                                    tableRowItem.GetHoliday1Panel(),
                                    tableRowItem.GetHoliday2Panel(),
                                    tableRowItem.GetHoliday3Panel(),
                                    tableRowItem.GetHoliday4Panel());
                    }
                }
                else
                {
                    // Thirteen empty cells match this branch's columns, which omit the floor-group
                    // column.
                    table.Body.Add(new CTableCell[13]);
                }

                viewModel.TableModelList = sortedList?.ToList();
            }

            // The header is built after the body here; both see ShowFloorGroup and DoorViewTable
            // already set.
            CreateTableHeader();

            CreateCurrentTimeWatcher();

            viewModel.ThemeTable(table.Body, table.Header);
        }

        /// <summary>
        /// Shared final step of every non-door-view loader. It sets the view flags, builds the
        /// header, sorts rows by label text and adds one body row per row control with the cell set
        /// chosen by the same two tests as the header: 15, 14, 14 or 13 cells. It then themes the
        /// table, places the time bar and tags each row.
        /// </summary>
        private void CreateAccessLevelTableRows()
        {
            viewModel.DoorViewTable = false;
            // Copies IsSite back into the view model, undoing any clearing by an earlier
            // ShowWarningSymbol call, so warnings can show again after a reload.
            viewModel.IsSite = IsSite;

            CreateTableHeader();

            // The loops below enumerate this query again, which sorts again with the same keys and
            // so gives the same order as the stored list.
            var orderedTableModel = viewModel.TableModelList.OrderBy(q => q.GetAccessItemText());

            // Storing the sorted list lets TagTableRows pair body row n with TableModelList[n].
            viewModel.TableModelList = orderedTableModel.ToList();

            if (viewModel.ShowFloorGroup)
            {
                if (ShowWarningSymbol())
                {
                    foreach (var tableRowItem in orderedTableModel)
                    {
                        // Panels are rebuilt only when CreateNewPanels is true; otherwise the
                        // row's existing panels are placed again.
                        if (CreateNewPanels) tableRowItem.CreateIntervalPanels();

                        table.Body.Add(tableRowItem.GetWarningSymbol(),
                                   tableRowItem.GetAccessItemLabel(),
                                   tableRowItem.GetScheduleLabel(),
                                   tableRowItem.GetFloorGroupSymbolBox(),
                                   tableRowItem.GetMondayPanel(),
                                   tableRowItem.GetTuesdayPanel(),
                                   tableRowItem.GetWednesdayPanel(),
                                   tableRowItem.GetThursdayPanel(),
                                   tableRowItem.GetFridayPanel(),
                                   tableRowItem.GetSaturdayPanel(),
                                   tableRowItem.GetSundayPanel(),
                                   tableRowItem.GetHoliday1Panel(),
                                   tableRowItem.GetHoliday2Panel(),
                                   tableRowItem.GetHoliday3Panel(),
                                   tableRowItem.GetHoliday4Panel());
                    }
                }
                else
                {
                    foreach (var tableRowItem in orderedTableModel)
                    {
                        if (CreateNewPanels) tableRowItem.CreateIntervalPanels();

                        table.Body.Add(tableRowItem.GetAccessItemLabel(),
                                   tableRowItem.GetScheduleLabel(),
                                   tableRowItem.GetFloorGroupSymbolBox(),
                                   tableRowItem.GetMondayPanel(),
                                   tableRowItem.GetTuesdayPanel(),
                                   tableRowItem.GetWednesdayPanel(),
                                   tableRowItem.GetThursdayPanel(),
                                   tableRowItem.GetFridayPanel(),
                                   tableRowItem.GetSaturdayPanel(),
                                   tableRowItem.GetSundayPanel(),
                                   tableRowItem.GetHoliday1Panel(),
                                   tableRowItem.GetHoliday2Panel(),
                                   tableRowItem.GetHoliday3Panel(),
                                   tableRowItem.GetHoliday4Panel());
                    }
                }
            }
            else
            {
                if (ShowWarningSymbol())
                {
                    foreach (var tableRowItem in orderedTableModel)
                    {
                        if (CreateNewPanels) tableRowItem.CreateIntervalPanels();

                        table.Body.Add(tableRowItem.GetWarningSymbol(),
                                    tableRowItem.GetAccessItemLabel(),
                                    tableRowItem.GetScheduleLabel(),
                                    tableRowItem.GetMondayPanel(),
                                    tableRowItem.GetTuesdayPanel(),
                                    tableRowItem.GetWednesdayPanel(),
                                    tableRowItem.GetThursdayPanel(),
                                    tableRowItem.GetFridayPanel(),
                                    tableRowItem.GetSaturdayPanel(),
                                    tableRowItem.GetSundayPanel(),
                                    tableRowItem.GetHoliday1Panel(),
                                    tableRowItem.GetHoliday2Panel(),
                                    tableRowItem.GetHoliday3Panel(),
                                    tableRowItem.GetHoliday4Panel());
                    }
                }
                else
                {
                    foreach (var tableRowItem in orderedTableModel)
                    {
                        if (CreateNewPanels) tableRowItem.CreateIntervalPanels();

                        table.Body.Add(tableRowItem.GetAccessItemLabel(),
                                   tableRowItem.GetScheduleLabel(),
                                   tableRowItem.GetMondayPanel(),
                                   tableRowItem.GetTuesdayPanel(),
                                   tableRowItem.GetWednesdayPanel(),
                                   tableRowItem.GetThursdayPanel(),
                                   tableRowItem.GetFridayPanel(),
                                   tableRowItem.GetSaturdayPanel(),
                                   tableRowItem.GetSundayPanel(),
                                   tableRowItem.GetHoliday1Panel(),
                                   tableRowItem.GetHoliday2Panel(),
                                   tableRowItem.GetHoliday3Panel(),
                                   tableRowItem.GetHoliday4Panel());
                    }
                }
            }

            viewModel.ThemeTable(table.Body, table.Header);

            // Placed after the body exists, since ShowWarningSymbol and ShowFloorGroup decide the
            // bar's offset.
            CreateCurrentTimeWatcher();

            // Tagging has to come last, once the body rows exist and TableModelList is in sorted
            // order.
            TagTableRows();
        }

        private void ClearTable()
        {
            // Clears header and body only; timerBar stays in the container and is repositioned by
            // the next CreateCurrentTimeWatcher call.
            table.Header.Clear();
            table.Body.Clear();
        }

        /// <summary>
        /// Places the bar from the local clock: fixed offsets, a 58.425 step per weekday after
        /// Monday, extra offsets for the warning and floor-group columns, 4, and the elapsed
        /// fraction of the day times 47.425. For example, Wednesday at 12:00 with neither optional
        /// column gives 110.7 + 242.925 + 116.85 + 4 + 23.7125 = 498.1875.
        /// </summary>
        private void CreateCurrentTimeWatcher()
        {
            var dateTimeNow = DateTime.Now;

            var xLocation = 0d;
            // The top edge is 44.5 - 4.5 = 40.
            var yLocation = 44.5 - 4.5;

            xLocation += 110.7;

            xLocation += 242.925;

            switch (dateTimeNow.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    xLocation += 0 * 58.425;                 
                    break;
                case DayOfWeek.Tuesday:
                    xLocation += 1 * 58.425;                 
                    break;
                case DayOfWeek.Wednesday:
                    xLocation += 2 * 58.425;
                    break;
                case DayOfWeek.Thursday:
                    xLocation += 3 * 58.425;
                    break;
                case DayOfWeek.Friday:
                    xLocation += 4 * 58.425;
                    break;
                case DayOfWeek.Saturday:
                    xLocation += 5 * 58.425;
                    break;
                case DayOfWeek.Sunday:
                    xLocation += 6 * 58.425;
                    break;
            }

            // This call can clear viewModel.IsSite as a side effect, as ShowWarningSymbol
            // documents.
            if (ShowWarningSymbol())
            {
                xLocation += 59;
            }

            if (viewModel.ShowFloorGroup)
            {
                // With floor groups shown, the door view adds 242.925 and the other tables add one
                // 58.425 step.
                if (viewModel.DoorViewTable)
                {
                    xLocation += 242.925;
                }
                else
                {
                    xLocation += 58.425;
                }
            }

            xLocation += 2 * 2;
            // TotalMinutes / 24 / 60 is the fraction of the day, from 0 up to just below 1; at
            // 18:00 it is 0.75, which adds 0.75 × 47.425 = 35.56875.
            xLocation += ((dateTimeNow.TimeOfDay.TotalMinutes / 24 / 60) * (58.425 - 11));

            timerBar.X = xLocation;
            timerBar.Y = yLocation;
            // Only the width is set here; the height follows the table through the expression set
            // in InitializeComponents.
            timerBar.Width = 3;
        }

        /// <summary>
        /// Returns true only when the table is for a site, the door has a KtType accepted by
        /// IsStandardKTType, and the schedule is non-null with a nonzero Id. A door without a
        /// KtType never gets a warning.
        /// </summary>
        private bool DisplayWarningSign(DoorFieldModel door, ScheduleModel schedule)
        {
            // First check if KT Type is Standard
            var isStandardDoor = (door.KtType.HasValue) && IsStandardKTType(door.KtType.Value);
            var hasNoSchedule = (schedule != null) && (schedule.Id != 0);

            return IsSite && isStandardDoor && hasNoSchedule;
        }

        /// <summary>
        /// Accepts exactly four KTTypes members; any other value, including a future one, returns
        /// false.
        /// </summary>
        public bool IsStandardKTType(KTTypes value)
        {
            return value == KTTypes.Standard ||
                   value == KTTypes.Standard2 ||
                   value == KTTypes.Ev16 ||
                   value == KTTypes.Ev500_DvrControlPrelog;
        }

        /// <summary>
        /// Tags each body row with the AccessLevelItemModel of its row control.
        /// </summary>
        private void TagTableRows()
        {
            for (var row = 0; row < table.Body.Rows.Count; row++)
            {
                // The loop stops at the shorter of the body-row count and the model list, so a
                // longer body leaves its extra rows untagged.
                if (viewModel == null || viewModel.TableModelList == null || viewModel.TableModelList.Count <= row)
                {
                    break;
                }

                table.Body.Rows[row].Tag = viewModel.TableModelList[row].AccessLevelItemModel;
            }
        }

        /// <summary>
        /// The sender is the clicked body row, and its Tag is the item model set by TagTableRows.
        /// </summary>
        private void TableRow_MouseDown(object sender, NMouseButtonEventArgs e)
        {
            var row = (CTableRow)sender;

            // Table event
            if (SelectedAccessLevelItemChange != null)
            {
                row?.Focus();

                viewModel.SelectedRow((AccessLevelItemModel)row.Tag);

                SelectedAccessLevelItemChange(this, viewModel.SelectedAccessLevelItem);
            }
        }

        /// <summary>
        /// Refreshes one row after its item was edited. It finds the row whose AccessLevelItemModel
        /// == accessLevelItem, so the caller must pass the item instance the row already holds. It
        /// updates the floor-group display, fetches the schedule when ScheduleId is positive or
        /// uses an empty ScheduleModel otherwise, sets the warning symbol, and calls UpdateRow.
        /// Being async void, the caller cannot await the fetch.
        /// </summary>
        public async void UpdateTable(AccessLevelItemModel accessLevelItem)
        {
            // Keeps existing interval panels on any later CreateAccessLevelTableRows call until
            // the next load sets the flag back to true.
            CreateNewPanels = false;

            var selectedAccessLevelItem = viewModel.TableModelList.FirstOrDefault(q => q.AccessLevelItemModel == accessLevelItem);
            
            selectedAccessLevelItem.AccessLevelItemModel = accessLevelItem;

            // A FloorGroupId of 0 or -1 disables the floor-group display for the row.
            if (selectedAccessLevelItem.AccessLevelItemModel.FloorGroupId > 0)
            {
                selectedAccessLevelItem.FloorGroupDescription = FloorGroupList?.FirstOrDefault(q => q.Id == accessLevelItem.FloorGroupId)?.Description;
                selectedAccessLevelItem.EnableFloorGroup(true);
            }
            else
            {
                selectedAccessLevelItem.EnableFloorGroup(false);
            }

            ScheduleModel schedule;

            if(accessLevelItem.ScheduleId is > 0)
            {
                schedule = await viewModel.GetScheduleAsync(accessLevelItem.ScheduleId.GetValueOrDefault(), CancellationToken);
            }
            else
            {
                schedule = new ScheduleModel();
            }

            if(DisplayWarningSign(selectedAccessLevelItem.DoorModel, schedule))
            {
                selectedAccessLevelItem.WarningSymbolVisibility = ENVisibility.Visible;
            }

            selectedAccessLevelItem.UpdateRow(schedule);
        }
        #region Get Access Levels

        /// <summary>
        /// Returns the item models in current table order, skipping rows whose AccessLevelItemModel
        /// is null.
        /// </summary>
        public List<AccessLevelItemModel> GetAccessLevels()
        {
            var accessLevelList = new List<AccessLevelItemModel>();

            foreach (var tableRowItem in viewModel.TableModelList)
            {
                if (tableRowItem.AccessLevelItemModel != null)
                {
                    accessLevelList.Add(tableRowItem.AccessLevelItemModel);
                }
            }

            return accessLevelList;
        }

        public DoorAccessLevelModel GetDoorAccessLevelModel()
        {
            return viewModel.GetDoorAccessLevelModel();
        }

        #endregion

        #region Site

        /// <summary>
        /// Also has a side effect: it resets viewModel.IsSite to false when no row has a visible
        /// warning. After that, later calls return false until CreateAccessLevelTableRows sets it
        /// again from IsSite.
        /// </summary>
        protected bool ShowWarningSymbol()
        {
            if (viewModel.IsSite)
            {
                // One visible warning anywhere is enough to show the warning column for every row.
                if (viewModel.TableModelList.Any(q => q.WarningSymbolVisibility == ENVisibility.Visible))
                {
                    return true;
                }
            }

            viewModel.IsSite = false;

            return false;
        }
        #endregion

        #region Nova Init
        /// <summary>
        /// Builds the widget tree once. The container's minimum size follows its first child, the
        /// table, and its maximum height follows the parent's minimum height. The table takes its
        /// desired size, and the bar's height is the previous sibling's desired height minus 37.
        /// The order of the two Add calls matters, because $FirstChild and $PrevSibling must both
        /// resolve to the table.
        /// </summary>
        void InitializeComponents()
        {
            tableContainer = new NUserPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            tableContainer.SetFx(NBoxElement.MinWidthProperty, "$FirstChild.X + $FirstChild.Width");
            tableContainer.SetFx(NBoxElement.MinHeightProperty, "$FirstChild.Y + $FirstChild.Height");

            tableContainer.SetFx(NBoxElement.MaxHeightProperty, "$Parent.MinHeight");

            table = new CTable();
            // The mouse-down handler is wired once here and lives as long as the table.
            table.Body.TableRowMouseDown += TableRow_MouseDown;
            table.UserClass = "TableBorders";

            table.Body.UserClass = "AccessLevelTableBody";

            table.SetFx(NBoxElement.WidthProperty, "DesiredWidth");
            table.SetFx(NBoxElement.HeightProperty, "DesiredHeight");
            table.SetFx(NBoxElement.MaxHeightProperty, "$Parent.MaxHeight");

            timerBar = new NUserPanel
            {
                UserClass = "AccessLevelTimeWatcher"
            };

            timerBar.SetFx("Height", "$PrevSibling.DesiredHeight - 37");

            tableContainer.Add(table);
            tableContainer.Add(timerBar);
        }
        #endregion Nova Init
    }
}
