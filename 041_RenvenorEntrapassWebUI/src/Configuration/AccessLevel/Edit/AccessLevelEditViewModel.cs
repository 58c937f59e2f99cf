/*
 * Holds the state behind an access level edit screen. It either builds a new access level or loads
 * one by id, optionally duplicates it under the parent, and keeps only door rows (floor group id
 * zero or more) or door group rows (negative floor group id). The selection setters and the Check
 * methods turn the assign and unassign buttons on or off from the selected item's schedule and
 * floor group, the AllValId flag and the duplicate flag. The four schedule button setters also
 * require the operator's schedule Modify right. Door and door group lists are loaded separately
 * and are used to tell whether a selected door is an elevator cab. Saving copies
 * AccessLevelItemList into the model, then adds or updates it through the access level service.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.UI.Configuration.Schedule;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.Edit
{
    public class AccessLevelEditViewModel : ViewModelBase
    {
        /// <summary>
        /// When true, LoadData replaces the fetched level with a copy, and the Check methods let an
        /// all-doors (AllValId) level be edited as if it were not. It is set only in constructors.
        /// </summary>
        private readonly bool duplicate;
        public AccessLevelEditViewModel()
        {
        }

        /// <summary>
        /// New-level constructor. AccessLevelId stays 0, so LoadData fetches nothing. All schedule
        /// buttons start disabled and the floor group column starts collapsed until
        /// CheckFloorGroupButtonState runs.
        /// </summary>
        public AccessLevelEditViewModel(DataRootModel parent, ICollection<FloorGroupFieldModel> floorGroupList) : this()
        {
            this.duplicate = false;
            this.Parent = parent;
            this.AccessLevel = this.CreateNewAccessLevel(parent.Id);
            this.UnassignScheduleEnabled = false;
            this.AssignScheduleEnabled = false;
            this.UnassignDoorGroupScheduleEnabled = false;
            this.AssignDoorGroupScheduleEnabled = false;
            this.AccessLevelControlEnabled = true;
            this.FloorGroupList = floorGroupList;
            this.FloorGroupVisibility = ENVisibility.Collapsed;
        }
        /// <summary>
        /// Edit or duplicate constructor. It records only the id, so AccessLevel stays null until
        /// LoadData runs. LoadData must therefore finish before any selection setter or Check
        /// method that reads AccessLevel.
        /// </summary>
        public AccessLevelEditViewModel(DataRootModel parent, int accessLevelId, ICollection<FloorGroupFieldModel> floorGroupList, bool duplicate = false)
        {
            this.Parent = parent;
            this.AccessLevelId = accessLevelId;
            this.duplicate = duplicate;
            this.FloorGroupList = floorGroupList;
        }

        /// <summary>
        /// This is the list the view edits. SaveAccessLevelAsync writes it over
        /// AccessLevel.AccessLevelItems, so whatever it holds at save time replaces the model's
        /// items.
        /// </summary>
        public List<AccessLevelItemModel> AccessLevelItemList
        {
            get => this.GetProperty<List<AccessLevelItemModel>>();
            set => this.SetProperty(value);
        }

        public ENVisibility FloorGroupVisibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public DataRootModel Parent
        {
            get => this.GetProperty<DataRootModel>();
            private set => this.SetProperty(value);
        }

        public AccessLevelModel AccessLevel
        {
            get => this.GetProperty<AccessLevelModel>();
            private set => this.SetProperty(value);
        }

        /// <summary>
        /// Zero means there is no stored level to fetch; only the edit or duplicate constructor
        /// sets it.
        /// </summary>
        public int AccessLevelId { get; private set; }

        public ICollection<FloorGroupFieldModel> FloorGroupList
        {
            get => this.GetProperty<ICollection<FloorGroupFieldModel>>();
            private set => this.SetProperty(value);
        }
        public IEnumerable<DoorFieldModel> DoorList
        {
            get => this.GetProperty<IEnumerable<DoorFieldModel>>();
            private set => this.SetProperty(value);
        }
        public IEnumerable<DoorFieldModel> DoorGroupList
        {
            get => this.GetProperty<IEnumerable<DoorFieldModel>>();
            private set => this.SetProperty(value);
        }

        /// <summary>
        /// Selecting an item turns on assign schedule and assign floor group unless the level
        /// covers all doors; CheckButtonGroupState then narrows them. A null selection changes no
        /// buttons, because CheckButtonGroupState does nothing for null. A non-null value needs
        /// AccessLevel to be loaded.
        /// </summary>
        public AccessLevelItemModel SelectedAccessLevelItem
        {
            get => this.GetProperty<AccessLevelItemModel>();
            set
            {
                this.SetProperty(value);
                if (value != null)
                {
                    if (this.AccessLevel.AllValId != true)
                    {
                        this.AssignScheduleEnabled = true;
                        this.AssignFloorGroupEnabled = true;
                    }
                }
                this.CheckButtonGroupState();
            }
        }
        /// <summary>
        /// Same pattern as SelectedAccessLevelItem for door group rows: it turns on assign schedule
        /// unless the level covers all doors, then CheckDoorGroupButtonGroupState refines the
        /// state.
        /// </summary>
        public AccessLevelItemModel SelectedDoorGroupAccessLevelItem
        {
            get => this.GetProperty<AccessLevelItemModel>();
            set
            {
                this.SetProperty(value);
                if (value != null)
                {
                    if (this.AccessLevel.AllValId != true)
                    {
                        this.AssignDoorGroupScheduleEnabled = true;
                    }
                }
                this.CheckDoorGroupButtonGroupState();
            }
        }
        /// <summary>
        /// The stored value is ANDed with the operator's schedule Modify right. For example,
        /// setting true for an operator without Modify stores false. The other three schedule
        /// button properties below apply the same gate.
        /// </summary>
        public bool AssignScheduleEnabled
        {
            get => this.GetProperty<bool>();
            set
            {
                value = value && this.Operator.ScheduleRight.HasFlag(AccessExtendedRights.Modify);
                this.SetProperty(value);
            }
        }

        public bool UnassignScheduleEnabled
        {
            get => this.GetProperty<bool>();
            set
            {
                value = value && this.Operator.ScheduleRight.HasFlag(AccessExtendedRights.Modify);
                this.SetProperty(value);
            }
        }
        public bool AssignDoorGroupScheduleEnabled
        {
            get => this.GetProperty<bool>();
            set
            {
                value = value && this.Operator.ScheduleRight.HasFlag(AccessExtendedRights.Modify);
                this.SetProperty(value);
            }
        }

        public bool UnassignDoorGroupScheduleEnabled
        {
            get => this.GetProperty<bool>();
            set
            {
                value = value && this.Operator.ScheduleRight.HasFlag(AccessExtendedRights.Modify);
                this.SetProperty(value);
            }
        }

        /// <summary>
        /// Write-only. Save is enabled only if the operator's access level right contains every
        /// flag in value. HasFlag on a zero value returns true, so requiring no rights enables
        /// save.
        /// </summary>
        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                this.SetProperty(value);
                this.SaveEnabled = this.ApplicationContext.SmartService.Operator.AccessLevelRight.HasFlag(value);
            }
        }

        public bool IsSaltoTabVisible
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool SaveEnabled
        {
            get => this.GetProperty<bool>();
            private set => this.SetProperty(value);
        }

        public bool AssignFloorGroupEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool UnassignFloorGroupEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        public bool AccessLevelControlEnabled
        {
            get => this.GetProperty<bool>();
            set => this.SetProperty(value);
        }

        /// <summary>
        /// The order matters. The level is fetched by id first, then duplicated from that fetched
        /// level, and the filter runs last on whichever model results. For example, with
        /// isDoorGroup true an item with FloorGroupId -1 is kept and one with 0 is dropped. Dropped
        /// rows are gone from the model itself, not only from the view.
        /// </summary>
        public async Task LoadData(bool isDoorGroup, CancellationToken cancellationToken)
        {
            if (this.AccessLevelId != 0)
            {
                this.AccessLevel = await this.GetAccessLevelAsync(this.AccessLevelId, cancellationToken);
            }
            if (this.duplicate)
            {
                this.AccessLevel = await this.DuplicateAccessLevel(this.AccessLevel, this.Parent, cancellationToken);
            }

            //Filter AccessLevelItems
            this.AccessLevel.AccessLevelItems = isDoorGroup ?
                this.AccessLevel.AccessLevelItems.Where(x => x.FloorGroupId < 0).ToList() :
                this.AccessLevel.AccessLevelItems.Where(x => x.FloorGroupId >= 0).ToList();
        }

        /// <summary>
        /// For an all-doors level that is not being duplicated, it disables every assign and
        /// unassign button and the access level control. Otherwise it only re-enables the control
        /// and leaves the buttons as they were. The floor group column is shown only when a model
        /// exists and the caller asks for it.
        /// </summary>
        public void CheckFloorGroupButtonState(bool showFloorGroup)
        {
            if (this.AccessLevel?.AllValId is true && !this.duplicate)
            {
                this.UnassignScheduleEnabled = false;
                this.AssignScheduleEnabled = false;
                this.UnassignDoorGroupScheduleEnabled = false;
                this.AssignDoorGroupScheduleEnabled = false;
                this.AssignFloorGroupEnabled = false;
                this.UnassignFloorGroupEnabled = false;
                this.AccessLevelControlEnabled = false;
            }
            else
            {
                this.AccessLevelControlEnabled = true;
            }

            if (this.AccessLevel != null && showFloorGroup)
            {
                this.FloorGroupVisibility = ENVisibility.Visible;
            }
            else
            {
                this.FloorGroupVisibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// An Id of 0 means the level is not stored yet, so it is added; any other id is updated.
        /// After a successful add, the operator space's monitored access levels are replaced by a
        /// one-element collection that holds AccessLevel.Id as read after the add.
        /// </summary>
        private async Task<bool> SaveAccessLevelAsync(CancellationToken cancellationToken)
        {
            this.AccessLevel.AccessLevelItems = this.AccessLevelItemList;
            if (this.AccessLevel.Id == 0)
            {
                var success = await this.ApplicationContext.AccessLevelService.AddAsync(this.AccessLevel, cancellationToken);
                if (success)
                {
                    ApplicationContext.Current.OperatorSpace.AccessLevels.Monitored =
                        new System.Collections.ObjectModel.ObservableCollection<int>
                        {
                            this.AccessLevel.Id
                        };
                }
                return success;
            }
            return await this.ApplicationContext.AccessLevelService.UpdateAsync(this.AccessLevel, cancellationToken);
        }

        /// <summary>
        /// Public entry point for the view; it only delegates to SaveAccessLevelAsync.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            return await this.SaveAccessLevelAsync(cancellationToken);
        }

        /// <summary>
        /// Worked example on a level that does not cover all doors, with ScheduleId 5 and
        /// FloorGroupId 0: unassign floor group is off because 0 counts as no floor group, unassign
        /// schedule is on, and both assign buttons are on. The elevator cab check at the end can
        /// still turn the floor group buttons off.
        /// </summary>
        public void CheckButtonGroupState()
        {
            if (this.SelectedAccessLevelItem != null)
            {
                // If Floor Group and schedule is None, can't unassign
                if ((this.SelectedAccessLevelItem.ScheduleId != -1 &&
                    this.SelectedAccessLevelItem.FloorGroupId != null &&
                    (this.SelectedAccessLevelItem.FloorGroupId != 0) &&
                     (this.SelectedAccessLevelItem.FloorGroupId != -1)) &&
                    (this.AccessLevel.AllValId != true || this.duplicate))
                {
                    this.UnassignFloorGroupEnabled = true;
                }
                else
                {
                    this.UnassignFloorGroupEnabled = false;
                }

                // Unassigning a schedule needs a real schedule; -1, null and 0 all count as none
                // here.
                if (this.SelectedAccessLevelItem.ScheduleId != -1 &&
                   (this.SelectedAccessLevelItem.ScheduleId != null) &&
                    (this.SelectedAccessLevelItem.ScheduleId != 0) &&
                   (this.AccessLevel.AllValId != true || this.duplicate))
                {
                    this.UnassignScheduleEnabled = true;
                }
                else
                {
                    this.UnassignScheduleEnabled = false;
                }

                // ScheduleId -1 blocks every assign. The else-if comes down to "not all doors, or
                // all doors being duplicated". For an all-doors level that is not duplicated, the
                // assign buttons keep their earlier state.
                if (this.SelectedAccessLevelItem.ScheduleId == -1)
                {
                    this.AssignFloorGroupEnabled = false;
                    this.AssignScheduleEnabled = false;
                }
                else if (this.AccessLevel.AllValId != true ||
                    (this.AccessLevel.AllValId == true && this.duplicate))
                {
                    this.AssignFloorGroupEnabled = true;
                    this.AssignScheduleEnabled = true;
                }
                // FloorGroupId -1 marks a door group row, so the door is looked up in the door
                // group list; an unloaded list yields no door.
                DoorFieldModel door;
                if (this.SelectedAccessLevelItem.FloorGroupId == -1)
                {
                    door = this.DoorGroupList?.FirstOrDefault(q => q.Id == this.SelectedAccessLevelItem.DoorId);
                }
                else
                {
                    door = this.DoorList?.FirstOrDefault(q => q.Id == this.SelectedAccessLevelItem.DoorId);
                }
                // Floor groups apply only to elevator cab doors; a door id missing from the list
                // is treated as not an elevator cab.
                if (door?.ElevatorCab != true)
                {
                    this.UnassignFloorGroupEnabled = false;
                    this.AssignFloorGroupEnabled = false;
                }
            }
        }
        /// <summary>
        /// Uses the same schedule rules as CheckButtonGroupState, for door group rows. There is no
        /// floor group or elevator cab check here.
        /// </summary>
        public void CheckDoorGroupButtonGroupState()
        {
            if (this.SelectedDoorGroupAccessLevelItem != null)
            {
                if ((this.SelectedDoorGroupAccessLevelItem.ScheduleId != -1 && this.SelectedDoorGroupAccessLevelItem.ScheduleId != null && this.SelectedDoorGroupAccessLevelItem.ScheduleId != 0) &&
                    (this.AccessLevel.AllValId != true || this.duplicate))
                {
                    this.UnassignDoorGroupScheduleEnabled = true;
                }
                else
                {
                    this.UnassignDoorGroupScheduleEnabled = false;
                }
                if (this.SelectedDoorGroupAccessLevelItem.ScheduleId == -1)
                {
                    this.AssignDoorGroupScheduleEnabled = false;
                }
                else if (this.AccessLevel.AllValId != true || (this.AccessLevel.AllValId == true && this.duplicate))
                {
                    this.AssignDoorGroupScheduleEnabled = true;
                }
            }
        }
        /// <summary>
        /// The empty item list gives LoadData's filter and the save a list to work on.
        /// GatewaySiteId takes the parent's id.
        /// </summary>
        private AccessLevelModel CreateNewAccessLevel(int parentId)
        {
            return new AccessLevelModel
            {
                AllValId = false,
                AccessLevelItems = new List<AccessLevelItemModel>(),
                GatewaySiteId = parentId
            };
        }

        /// <summary>
        /// Builds a fresh model under parent. Id and PrimaryName are not copied, so the copy is
        /// added rather than updated, and the validator's mandatory name rule applies until the
        /// user enters a name.
        /// </summary>
        private async Task<AccessLevelModel> DuplicateAccessLevel(AccessLevelModel accessLevel, DataRootModel parent, CancellationToken cancellationToken)
        {
            var newAccessLevel = new AccessLevelModel
            {
                AllValId = accessLevel.AllValId,
                AllFloorGroup = accessLevel.AllFloorGroup,
                AllSchedule = accessLevel.AllSchedule,
                GatewaySiteId = parent.Id,
                DefaultFloorGroupId = accessLevel.DefaultFloorGroupId,
                DefaultScheduleId = accessLevel.DefaultScheduleId,
                AccessLevelItems = new List<AccessLevelItemModel>()
            };
            // An all-doors level is expanded into explicit items: one per door of the original's
            // gateway site, using AllFloorGroup and AllSchedule, with extended schedule allowed.
            // Sio parents look doors up by connection; gateway TCP/IP or InComm parents look them
            // up by site.
            if (accessLevel.AllValId != null && accessLevel.AllValId == true)
            {
                IEnumerable<DoorFieldModel> doorFields = null;
                if (parent.Component == ComponentType.Sio)
                {
                    doorFields = await this.GetDoorsByConnectionAsync(accessLevel.GatewaySiteId, cancellationToken);
                }
                else if (parent.Component == ComponentType.GatewayTcpip || parent.Component == ComponentType.GatewayInComm)
                {
                    doorFields = await this.GetDoorsBySiteAsync(accessLevel.GatewaySiteId, cancellationToken);
                }
                foreach (var door in doorFields)
                {
                    var accessLevelItem = new AccessLevelItemModel
                    {
                        DoorId = door.Id,
                        FloorGroupId = accessLevel.AllFloorGroup,
                        ScheduleId = accessLevel.AllSchedule,
                        AllowExtendedSchedule = true
                    };
                    newAccessLevel.AccessLevelItems.Add(accessLevelItem);
                }
            }
            else
            {
                // Each item is copied field by field into a new object, so the copy shares no item
                // instances with the loaded level.
                foreach (var item in accessLevel.AccessLevelItems)
                {
                    var accessLevelItem = new AccessLevelItemModel
                    {
                        FloorGroupId = item.FloorGroupId,
                        DoorId = item.DoorId,
                        ScheduleId = item.ScheduleId,
                        AllowExtendedSchedule = item.AllowExtendedSchedule
                    };

                    newAccessLevel.AccessLevelItems.Add(accessLevelItem);
                }
            }

            return newAccessLevel;
        }

        /// <summary>
        /// Uses the same component switch as DuplicateAccessLevel. For any other component type
        /// DoorList becomes null, which CheckButtonGroupState treats as "door not found".
        /// </summary>
        public async Task LoadDoorsAsync(DataRootModel parent, CancellationToken cancellationToken)
        {
            IEnumerable<DoorFieldModel> doorList = null;
            if (parent.Component == ComponentType.Sio)
            {
                doorList = await this.GetDoorsByConnectionAsync(parent.Id, cancellationToken);
            }
            else if (parent.Component == ComponentType.GatewayTcpip || parent.Component == ComponentType.GatewayInComm)
            {
                doorList = await this.GetDoorsBySiteAsync(parent.Id, cancellationToken);
            }
            this.DoorList = doorList;
        }

        /// <summary>
        /// Callers pass a parent or gateway site id through the parameter named accessLevelId.
        /// </summary>
        private Task<IEnumerable<DoorFieldModel>> GetDoorsBySiteAsync(int accessLevelId, CancellationToken cancellationToken) => ApplicationContext.Current.DoorService.GetListBySiteAsync(accessLevelId, cancellationToken);

        private Task<IEnumerable<DoorFieldModel>> GetDoorsByConnectionAsync(int accessLevelId, CancellationToken cancellationToken) => ApplicationContext.Current.DoorService.GetListByConnectionAsync(accessLevelId, cancellationToken);

        /// <summary>
        /// Door groups are loaded only for gateway TCP/IP and InComm parents. For any other parent,
        /// including Sio, DoorGroupList is set to null.
        /// </summary>
        public async Task LoadDoorGroupsAsync(DataRootModel parent, CancellationToken cancellationToken)
        {
            IEnumerable<DoorFieldModel> doorGroup = null;
            if (parent.Component == ComponentType.GatewayTcpip || parent.Component == ComponentType.GatewayInComm)
            {
                doorGroup = await this.GetDoorGroupsBySiteAsync(parent.Id, cancellationToken);
            }
            this.DoorGroupList = doorGroup;
        }

        private Task<IEnumerable<DoorFieldModel>> GetDoorGroupsBySiteAsync(int accessLevelId, CancellationToken cancellationToken) => ApplicationContext.Current.DoorService.GetDoorGroupListBySiteAsync(accessLevelId, cancellationToken);

        private Task<IEnumerable<DoorFieldModel>> GetDoorGroupsByConnectionAsync(int accessLevelId, CancellationToken cancellationToken) => ApplicationContext.Current.DoorService.GetListByConnectionAsync(accessLevelId, cancellationToken);

        public async Task<IEnumerable<AccessLevelTemplateModel>> GetAccessLevelTemplateListAsync(int dataRootId, CancellationToken cancellationToken) => await ApplicationContext.Current.AccessLevelService.GetTemplateListAsync(dataRootId, cancellationToken);
        
        private async Task<AccessLevelModel> GetAccessLevelAsync(int accessLevelId, CancellationToken cancellationToken = default(CancellationToken)) => await ApplicationContext.Current.AccessLevelService.GetAsync(accessLevelId, cancellationToken);

        /// <summary>
        /// Loads doors by owner instead of by parent component, and overwrites the same DoorList
        /// that the elevator cab check reads.
        /// </summary>
        public async Task LoadDoorListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken) => this.DoorList = await ApplicationContext.Current.DoorService.GetListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
        
        /// <summary>
        /// Loads door groups by owner and overwrites DoorGroupList, which is used for rows whose
        /// FloorGroupId is -1.
        /// </summary>
        public async Task LoadDoorGroupListAsync(int ownerId, bool includeUndefined, DoorExtraFieldType extraField, CancellationToken cancellationToken) => this.DoorGroupList = await ApplicationContext.Current.DoorService.GetDoorGroupListOwnerAsync(ownerId, includeUndefined, extraField, cancellationToken);
    }
}
