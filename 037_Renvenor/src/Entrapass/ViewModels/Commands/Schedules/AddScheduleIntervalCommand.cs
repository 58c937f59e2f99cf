/*
 * Appends a new interval to the schedule being edited, within a size limit. A schedule that is not
 * extended accepts at most 4 intervals, and an extended one at most 20. When the limit is reached,
 * the error flag is raised and nothing is added; otherwise the flag is cleared.
 */
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;

namespace Renvenor.Entrapass.ViewModels.Commands.Schedules
{
    internal class AddScheduleIntervalCommand : IModelCommand<ScheduleWindowViewModel>
    {
        public void Apply(ScheduleWindowViewModel model)
        {
            // For example, a non-extended schedule with 4 intervals stops here, while an extended
            // one goes on to the 20 check.
            if (model.CurrentSchedule.Extended == false && model.ScheduleIntervals.Count >= 4)
            {
                model.ShowIntervalLimitError = true;
                return;
            }
            
            model.ShowIntervalLimitError = false;

            if (model.ScheduleIntervals.Count >= 20)
            {
                model.ShowIntervalLimitError = true;
                return;
            }

            model.ShowIntervalLimitError = false;
            // The new id is the count plus one; for example, 3 intervals give id 4. This relies on
            // ids staying contiguous from 1, which the remove command maintains.
            var intervalId = model.ScheduleIntervals.Count;
            var newInterval = new ScheduleIntervalInfo(intervalId + 1);
            model.ScheduleIntervals.Add(new ScheduleIntervalInfoViewModel() {ScheduleIntervalInfo = newInterval});
        }
    }
}
