using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Doors
{
    /// <summary>
    /// The doors page of the operation menu: the server's doors with their lock and open states, and
    /// the door commands (unlock, lock, back to schedule) on the selected doors, after which the
    /// states are read again.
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

        /// <summary>
        /// The doors, then their states.
        /// </summary>
        public IObservable<IList<DoorViewModel>> LoadDoors()
        {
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
