/*
 * Opens the schedule details dialog in Add mode for a new schedule on the currently selected
 * gateway site. The new schedule starts from a DTO built from the site id and the operator's
 * extended-schedule setting, with one interval numbered 1. The dialog's result is returned as
 * async data for the caller to handle.
 */
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Schedules
{
    internal class AddNewScheduleCommand : IAsyncModelCommand<SchedulesViewModel, WindowResultArgs>
    {
        /// <summary>
        /// Context supplied at construction; only its operator setting is read, when the schedule
        /// is built.
        /// </summary>
        private readonly RenvenorContext context;

        internal AddNewScheduleCommand(RenvenorContext context)
        {
            this.context = context;
        }

        public IAsyncData<WindowResultArgs> Apply(SchedulesViewModel model)
        {
            var newItemScheduleToAdd = new ScheduleWindowViewModel(MakeNewScheduleInfo(model.SelectedGatewaySiteInfo.Id))
            {
                WindowMode = ChildWindowMode.Add,
                HelpKey = "AddScheduleWindow",
                ExtendedEnabled = true
            };

            // The window service is resolved at call time. The returned async data carries the
            // dialog's result.
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.ScheduleDetails, newItemScheduleToAdd, model.Owner, true);
        }

        private ScheduleInfo MakeNewScheduleInfo(string siteId)
        {
            // Whether the new schedule is extended comes from the current operator, not from the
            // view model.
            var dto = new ScheduleDTO(siteId, context.Operator.ExtendedSchedule);
            var model = new ScheduleInfo(dto);
            // The single starting interval has id 1, matching the one-based numbering that
            // AddScheduleIntervalCommand continues.
            model.IntervalsInfos = new[] { new ScheduleIntervalInfo(1) };

            return model;
        }
    }
}
