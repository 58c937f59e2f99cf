using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Doors;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Schedules;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Doors
{
    /// <summary>
    /// The window that gives a door its unlock schedule: the schedules of the site (those of the
    /// whole system, site 0, when no site is given), the door's own selected; Select saves the
    /// chosen one on the door and closes with it.
    /// </summary>
    public class ScheduleSystemSelectorViewModel : ChildWindowViewModelBase
    {
        public ScheduleSystemSelectorViewModel(DoorDTO door, GatewaySiteInfo gatewaySiteInfo)
        {
            Door = door;
            CurrentGatewaySiteInfo = gatewaySiteInfo;
        }

        public DoorDTO Door { get; private set; }

        public GatewaySiteInfo CurrentGatewaySiteInfo { get; private set; }

        public IList<LightComponentOfScheduleInfo> Schedules
        {
            get { return GetValue(() => Schedules); }
            set { SetValue(() => Schedules, value); }
        }

        public LightComponentOfScheduleInfo SelectedSchedule
        {
            get { return GetValue(() => SelectedSchedule); }
            set { SetValue(() => SelectedSchedule, value); }
        }

        public ICommand SelectCommand
        {
            get { return CommandProvider.Get("SelectCommand", () => Save()); }
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            IsBusy = true;
            new LoadSchedulesQuery(CurrentGatewaySiteInfo != null ? CurrentGatewaySiteInfo.Id : "0", RenvenorContext).Execute()
                .AttachErrorHandling(this)
                .OfType<ArrayOfLightComponentOfSchedule>()
                .Subscribe(schedules =>
                {
                    Schedules = (schedules.Items ?? new LightComponentOfScheduleDTO[0]).Select(s => new LightComponentOfScheduleInfo(s)).ToList();
                    SelectedSchedule = Schedules.FirstOrDefault(s => s.ID == Door.FKUnlockSchedule);
                    IsBusy = false;
                }, _ => IsBusy = false);
        }

        /// <summary>
        /// The chosen schedule saved on the door, then the window closed with it; nothing is sent
        /// while none is chosen.
        /// </summary>
        public void Save()
        {
            if (SelectedSchedule == null)
            {
                return;
            }

            IsBusy = true;
            var schedule = SelectedSchedule;
            new ModifyDoorUnlockScheduleCommand(RenvenorContext, Door.ID, schedule.ID).Execute()
                .AttachErrorHandling(this, true, "SelectCommand")
                .Subscribe(_ =>
                {
                    IsBusy = false;
                    ConfirmAndCloseCommand.Execute(schedule);
                }, _ => IsBusy = false);
        }
    }
}
