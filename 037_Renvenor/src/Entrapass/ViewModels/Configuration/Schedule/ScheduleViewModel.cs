using System;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Configuration.Schedule
{
    /// <summary>
    /// A row of the schedule list; the schedule itself is loaded when the row is selected.
    /// </summary>
    public class ScheduleViewModel : ViewModelBase
    {
        public ScheduleViewModel(LightComponentOfScheduleDTO lightComponent)
        {
            LightComponent = lightComponent;
        }

        public LightComponentOfScheduleDTO LightComponent { get; private set; }

        public string Description
        {
            get { return LightComponent.Description; }
        }

        public ScheduleInfo Schedule
        {
            get { return GetValue(() => Schedule); }
            set { SetValue(() => Schedule, value); }
        }

        public void LoadSchedule()
        {
            RefreshScheduleOnDoubleClick(null);
        }

        /// <summary>
        /// Loads the schedule again from the server, then hands it on (when it came).
        /// </summary>
        public void RefreshScheduleOnDoubleClick(Action<ScheduleInfo> loaded)
        {
            this.Services().ScheduleService.GetScheduleById(RenvenorContext.Operator.SdKey, LightComponent)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "LoadSchedule")(response);
                    var schedule = response as ScheduleDTO;
                    if (schedule != null)
                    {
                        Schedule = new ScheduleInfo(schedule);
                        loaded?.Invoke(Schedule);
                    }
                });
        }
    }
}
