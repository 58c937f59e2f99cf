/*
 * Opens the schedule details dialog in Clone mode, pre-filled with a copy of the selected
 * schedule. The copy gets id 0 and is assigned to the currently selected gateway site. The
 * dialog's result is returned as async data for the caller.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Schedules
{
    internal class CloneScheduleModelCommand : IAsyncModelCommand<SchedulesViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(SchedulesViewModel model)
        {
            // A deep copy, so edits in the dialog do not change the selected schedule's DTO.
            var dto = model.SelectedSchedule.Schedule.DTO.DeepCopy();
            // The id is reset to 0 so the copy does not carry the original's id. The site comes
            // from the current selection, not from the source schedule.
            var newScheduleToClone = new ScheduleInfo(dto)
            {
                Id = 0,
                GatewaySiteId = model.SelectedGatewaySiteInfo.Id
            };
            var cloneScheduleViewModel = new ScheduleWindowViewModel(newScheduleToClone)
            {
                WindowMode = ChildWindowMode.Clone,
                HelpKey = "CloneScheduleWindow",
                ExtendedEnabled = true
            };

            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.ScheduleDetails, cloneScheduleViewModel, model.Owner, true);
        }
    }
}
