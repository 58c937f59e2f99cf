/*
 * Removes the selected interval and renumbers the ones after it so the ids stay contiguous from 1.
 * It does nothing when no interval is selected.
 */
using System.Linq;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;

namespace Renvenor.Entrapass.ViewModels.Commands.Schedules
{
    internal class RemoveScheduleIntervalModelCommand : IModelCommand<ScheduleWindowViewModel>
    {
        public void Apply(ScheduleWindowViewModel model)
        {
            if (model.SelectedInterval == null) return;

            // For example, with ids 1, 2, 3 and 4, removing 2 turns 3 and 4 into 2 and 3, which
            // keeps the count-plus-one rule for adding valid.
            model.ScheduleIntervals.Where(s => s.ScheduleIntervalInfo.IntervalID > model.SelectedInterval.ScheduleIntervalInfo.IntervalID)
                .OrderBy(s => s.ScheduleIntervalInfo.IntervalID)
                .ForEach(s => s.ScheduleIntervalInfo.IntervalID--);

            model.ScheduleIntervals.Remove(model.SelectedInterval);
            model.ShowIntervalLimitError = false;
        }
    }
}
