/*
 * Backs the elevator part of a door editor by keeping pick lists of schedules and floor groups in
 * step with four foreign keys on the shared door model. SetAsync fills both lists and then selects
 * the entries that match the model's current keys. The schedules are copied from the parent door
 * view model, and the floor groups are fetched for the door's controller. Each index setter writes
 * the chosen item's Id back to the door model. Lists must be filled before a non-negative index is
 * set, because setters read them by position.
 */
using Nevron.Nov.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using WebViewModel = Renvenor.Entrapass.Web.UI.ViewModelBase;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.Elevator
{
    public class DoorElevatorViewModel : WebViewModel
    {
        /// <summary>
        /// The parent is kept so setters can write into its DoorModel; both lists start empty so
        /// SetAsync can append to them.
        /// </summary>
        public DoorElevatorViewModel(DoorViewModel model)
        {
            DoorViewModel = model;
            this.Schedules = new List<ScheduleFieldModel>();
            this.FloorGroups = new List<FloorGroupFieldModel>();
        }

        public DoorViewModel DoorViewModel { get; set; }

        public IList<ScheduleFieldModel> Schedules { get; set; }

        public IList<FloorGroupFieldModel> FloorGroups { get; set; }

        public ScheduleFieldModel SelectedElevatorSchedule1
        {
            get { return this.GetProperty<ScheduleFieldModel>(); }
            set { this.SetProperty(value); }
        }

        public ScheduleFieldModel SelectedElevatorSchedule2
        {
            get { return this.GetProperty<ScheduleFieldModel>(); }
            set { this.SetProperty(value); }
        }

        public FloorGroupFieldModel SelectedFloorGroup1
        {
            get { return this.GetProperty<FloorGroupFieldModel>(); }
            set { this.SetProperty(value); }
        }

        public FloorGroupFieldModel SelectedFloorGroup2
        {
            get { return this.GetProperty<FloorGroupFieldModel>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// A negative index, such as the -1 that IndexOf returns for a missing item, sets the key
        /// to 0. For example, with schedule Ids [5, 9], index 1 sets FkElevatorUnlock1 to 9, while
        /// an index at or past the list length throws.
        /// </summary>
        public int SelectedElevatorSchedule1Index
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkElevatorUnlock1 = this.Schedules[value].Id;
                }
                else
                {
                    DoorViewModel.DoorModel.FkElevatorUnlock1 = 0;
                }
            }
        }

        public int SelectedElevatorSchedule2Index
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkElevatorUnlock2 = this.Schedules[value].Id;
                }
                else
                {
                    DoorViewModel.DoorModel.FkElevatorUnlock2 = 0;
                }
            }
        }

        /// <summary>
        /// Works like the schedule index setters, but reads FloorGroups and writes
        /// FkElevatorGroup1.
        /// </summary>
        public int SelectedFloorGroup1Index
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkElevatorGroup1 = this.FloorGroups[value].Id;
                }
                else
                {
                    DoorViewModel.DoorModel.FkElevatorGroup1 = 0;
                }
            }
        }

        public int SelectedFloorGroup2Index
        {
            get { return this.GetProperty<int>(); }
            set
            {
                this.SetProperty(value);
                if (value >= 0)
                {
                    DoorViewModel.DoorModel.FkElevatorGroup2 = this.FloorGroups[value].Id;
                }
                else
                {
                    DoorViewModel.DoorModel.FkElevatorGroup2 = 0;
                }
            }
        }

        /// <summary>
        /// Entries are appended to the existing lists without clearing them first, so a second call
        /// adds them again.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            var schedules = DoorViewModel.Schedules;
            // If the parent has no schedules, the schedule selections and keys are left as they
            // are.
            if (schedules != null && schedules.Any())
            {
                foreach (var item in schedules)
                {
                    this.Schedules.Add(item);
                }
                // A null key becomes -1, so it matches nothing unless an Id is -1. FirstOrDefault
                // then yields null, and IndexOf(null) yields -1. The index setter therefore stores
                // 0, so a null or unmatched key leaves here as 0.
                this.SelectedElevatorSchedule1 = this.Schedules.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkElevatorUnlock1.GetValueOrDefault(-1));
                // Setting the index also rewrites FkElevatorUnlock1, so a key that matched is
                // written back with the same Id.
                this.SelectedElevatorSchedule1Index = this.Schedules.IndexOf(this.SelectedElevatorSchedule1);
                this.SelectedElevatorSchedule2 = this.Schedules.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkElevatorUnlock2.GetValueOrDefault(-1));
                this.SelectedElevatorSchedule2Index = this.Schedules.IndexOf(this.SelectedElevatorSchedule2);
            }

            // The controller id limits the query to that controller's floor groups; a null or
            // empty result leaves the floor-group selections and keys unchanged.
            var floorGroups = await this.ApplicationContext.GroupService.GetFloorGroupListOwnerAsync(DoorViewModel.DoorFieldModel.ControllerId, false, FloorGroupExtraFieldType.NONE, cancellationToken);
            if (floorGroups != null && floorGroups.Any())
            {
                foreach (var item in floorGroups)
                {
                    this.FloorGroups.Add(item);
                }
                // Uses the same match-then-index sequence as the schedules, so an unmatched
                // floor-group key is also reset to 0.
                this.SelectedFloorGroup1 = this.FloorGroups.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkElevatorGroup1.GetValueOrDefault(-1));
                this.SelectedFloorGroup1Index = this.FloorGroups.IndexOf(this.SelectedFloorGroup1);
                this.SelectedFloorGroup2 = this.FloorGroups.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.FkElevatorGroup2.GetValueOrDefault(-1));
                this.SelectedFloorGroup2Index = this.FloorGroups.IndexOf(this.SelectedFloorGroup2);
            }
        }
    }
}
