using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Doors;

namespace Renvenor.Entrapass.ViewModels.Operation.Doors
{
    /// <summary>
    /// The doors page of the operation menu: the server's doors with their lock and open states, and
    /// the door commands (unlock, lock, back to schedule, an elevator's unlock on the floor group
    /// chosen in the floor group selector) on the selected doors, after which the states are read
    /// again; the schedule system selector gives the first selected door its unlock schedule.
    /// </summary>
    public class DoorsViewModel : ViewModelBase
    {
        public IList<DoorViewModel> Doors
        {
            get { return GetValue(() => Doors); }
            set { SetValue(() => Doors, value); }
        }

        public IList<DoorViewModel> SelectedDoors
        {
            get { return GetValue(() => SelectedDoors, () => new List<DoorViewModel>()); }
            set { SetValue(() => SelectedDoors, value); }
        }

        /// <summary>
        /// The server's floor groups (of every site), offered by the floor group selector.
        /// </summary>
        public IEnumerable<LightComponentOfFloorGroupInfo> FloorGroupInfos
        {
            get { return GetValue(() => FloorGroupInfos, () => new List<LightComponentOfFloorGroupInfo>()); }
            set { SetValue(() => FloorGroupInfos, value); }
        }

        /// <summary>
        /// The site whose schedules the schedule system selector offers; none: the system's.
        /// </summary>
        public GatewaySiteInfo SelectedGatewaySiteInfo
        {
            get { return GetValue(() => SelectedGatewaySiteInfo); }
            set { SetValue(() => SelectedGatewaySiteInfo, value); }
        }

        public ICommand UnlockCommand
        {
            get { return CommandProvider.Get("UnlockCommand", () => Unlock()); }
        }

        public ICommand LockCommand
        {
            get { return CommandProvider.Get("LockCommand", () => Lock()); }
        }

        public ICommand BackToScheduleCommand
        {
            get { return CommandProvider.Get("BackToScheduleCommand", () => BackToSchedule()); }
        }

        public ICommand UnlockElevatorCommand
        {
            get { return CommandProvider.Get("UnlockElevatorCommand", () => new SelectFloorGroupForDoorsCommand().Apply(this).SilentSubscribe(result => UnlockFloorGroup(result))); }
        }

        public ICommand SelectScheduleSystemCommand
        {
            get { return CommandProvider.Get("SelectScheduleSystemCommand", () => new SelectScheduleSystemCommand().Apply(this).SilentSubscribe()); }
        }

        /// <summary>
        /// The doors, then their states; the floor groups meanwhile.
        /// </summary>
        public IObservable<IList<DoorViewModel>> LoadDoors()
        {
            ServiceProvider.Instance.Resolve<IFloorGroupService>().GetListOfFloorGroups(RenvenorContext.Operator.SdKey)
                .Subscribe(response =>
                {
                    var floorGroups = response as ArrayOfLightComponentOfFloorGroupDTO;
                    FloorGroupInfos = floorGroups == null || floorGroups.Items == null
                        ? new List<LightComponentOfFloorGroupInfo>()
                        : floorGroups.Items.Select(f => new LightComponentOfFloorGroupInfo(f)).ToList();
                });
            return this.Run(new LoadDoorsQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this)
                .Select(doors => (IList<DoorViewModel>)doors.Select(door => new DoorViewModel(door)).ToList())
                .Do(doors => Doors = doors)
                .SelectMany(doors => LoadStates().Select(_ => doors)));
        }

        /// <summary>
        /// The states of the listed doors, each given to its row.
        /// </summary>
        public IObservable<IList<ComponentStateInfo>> LoadStates()
        {
            var doors = Doors ?? new List<DoorViewModel>();
            return new LoadComponentStatesByIdsQuery(doors.Select(door => int.Parse(door.DoorInfo.ID)).ToList(), RenvenorContext, false).Execute()
                .AttachErrorHandling(this)
                .Select(responses => (IList<ComponentStateInfo>)responses.OfType<ArrayOfSmartLinkDataRowDTO>()
                    .SelectMany(rows => rows.Items).Select(row => new ComponentStateInfo(row)).ToList())
                .Do(states =>
                {
                    foreach (var door in doors)
                    {
                        door.State = states.FirstOrDefault(state => state.ID == door.DoorInfo.ID) ?? door.State;
                    }
                });
        }

        public IObservable<IList<ComponentStateInfo>> Unlock()
        {
            return OnSelectedDoors(id => new UnlockDoorCommand(RenvenorContext, id));
        }

        public IObservable<IList<ComponentStateInfo>> Lock()
        {
            return OnSelectedDoors(id => new LockDoorCommand(RenvenorContext, id));
        }

        public IObservable<IList<ComponentStateInfo>> BackToSchedule()
        {
            return OnSelectedDoors(id => new DoorBackToScheduleCommand(RenvenorContext, id));
        }

        /// <summary>
        /// The selected elevators unlocked on the floor group the selector closed with (OK); nothing
        /// is sent otherwise.
        /// </summary>
        public IObservable<IList<ComponentStateInfo>> UnlockFloorGroup(WindowResultArgs result)
        {
            var floorGroup = result.WindowResult == Framework.Enums.WindowResult.OK ? result.Value as LightComponentOfFloorGroupInfo : null;
            if (floorGroup == null)
            {
                return Observable.Empty<IList<ComponentStateInfo>>();
            }

            return OnSelectedDoors(id => new UnlockDoorModelCommand(int.Parse(id), true, RenvenorContext, floorGroup.ID));
        }

        /// <summary>
        /// The command on each selected door, then the states read again.
        /// </summary>
        private IObservable<IList<ComponentStateInfo>> OnSelectedDoors(Func<string, IAsyncCommand<Business.Contexts.RenvenorContext>> command)
        {
            return this.Run(SelectedDoors.ToList().ToObservable()
                .SelectMany(door => command(door.DoorInfo.ID).Execute().AttachErrorHandling(this))
                .ToList()
                .SelectMany(_ => LoadStates()));
        }
    }
}
