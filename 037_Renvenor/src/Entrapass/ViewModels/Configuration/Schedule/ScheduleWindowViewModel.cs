/*
 * Edits one schedule in a child window. The constructor wraps each of the schedule's intervals in
 * a row view model, so the add and remove interval commands work on the ObservableCollection that
 * the grid shows. On first load the descriptions of the schedule object type are requested and
 * handed to a response command, which fills the window's labels. Save copies the rows back onto
 * the schedule, picks update, clone or add by WindowMode, and passes that request with the
 * schedule's id to SaveAndClose.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.ObjectDescriptions;
using Renvenor.Entrapass.ViewModels.Commands.Schedules;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Schedule
{
    /// <summary>
    /// The schedule window (add, edit, clone): the schedule's names and its intervals, added and
    /// removed through the interval commands. Save sends the schedule with its intervals and closes
    /// with OK once it is stored.
    /// </summary>
    public class ScheduleWindowViewModel : ChildWindowViewModelBase
    {
        public ScheduleWindowViewModel(ScheduleInfo schedule)
        {
            CurrentSchedule = schedule;
            // The intervals are wrapped once, here. Later additions and removals change only
            // ScheduleIntervals, and they reach CurrentSchedule in Save.
            ScheduleIntervals = new ObservableCollection<ScheduleIntervalInfoViewModel>(
                schedule.IntervalsInfos.Select(i => new ScheduleIntervalInfoViewModel { ScheduleIntervalInfo = i }));
        }

        public ScheduleInfo CurrentSchedule
        {
            get { return GetValue(() => CurrentSchedule); }
            private set { SetValue(() => CurrentSchedule, value); }
        }

        public ObservableCollection<ScheduleIntervalInfoViewModel> ScheduleIntervals
        {
            get { return GetValue(() => ScheduleIntervals); }
            private set { SetValue(() => ScheduleIntervals, value); }
        }

        public ScheduleIntervalInfoViewModel SelectedInterval
        {
            get { return GetValue(() => SelectedInterval); }
            set { SetValue(() => SelectedInterval, value); }
        }

        public bool ShowIntervalLimitError
        {
            get { return GetValue(() => ShowIntervalLimitError); }
            set { SetValue(() => ShowIntervalLimitError, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        /// <summary>
        /// Whether the window lets the operator make the schedule extended.
        /// </summary>
        public bool ExtendedEnabled
        {
            get { return GetValue(() => ExtendedEnabled); }
            set { SetValue(() => ExtendedEnabled, value); }
        }

        public string DescriptionPrimaryName
        {
            get { return GetValue(() => DescriptionPrimaryName); }
            set { SetValue(() => DescriptionPrimaryName, value); }
        }

        public string DescriptionSecondaryName
        {
            get { return GetValue(() => DescriptionSecondaryName); }
            set { SetValue(() => DescriptionSecondaryName, value); }
        }

        public ICommand AddIntervalCommand
        {
            // Both interval commands act on the current ScheduleIntervals and SelectedInterval of
            // this view model.
            get { return CommandProvider.Get("AddIntervalCommand", () => new AddScheduleIntervalCommand().Apply(this)); }
        }

        public ICommand RemoveIntervalCommand
        {
            get { return CommandProvider.Get("RemoveIntervalCommand", () => new RemoveScheduleIntervalModelCommand().Apply(this)); }
        }

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        /// <summary>
        /// The window's labels are the names the server gives the schedules' descriptions.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            if (firstLoad)
            {
                // The schedule component type is sent as its integer value in text. The raw
                // response goes straight to the response command, with no error notifier call
                // here.
                ServiceProvider.Instance.Resolve<IObjectDescriptionsService>()
                    .GetObjectDescriptionsById(RenvenorContext.Operator.SdKey, ((int)ComponentType.SCHEDULE).ToString())
                    .Subscribe(response => new HandleLoadScheduleObjectDescriptionResponseCommand(response).Apply(this));
            }
        }

        public void Save()
        {
            // The rows are copied back before the DTO is read, so any interval added or removed in
            // the window is part of the request.
            CurrentSchedule.IntervalsInfos = ScheduleIntervals.Select(i => i.ScheduleIntervalInfo);
            var service = this.Services().ScheduleService;
            var sdKey = RenvenorContext.Operator.SdKey;
            // Edit updates and Clone clones; any other mode, Add included, adds. Example: a window
            // opened in Clone mode sends CloneSchedule with the DTO of the schedule it was given.
            var request = WindowMode == ChildWindowMode.Edit ? service.UpdateSchedule(sdKey, CurrentSchedule.DTO)
                : WindowMode == ChildWindowMode.Clone ? service.CloneSchedule(sdKey, CurrentSchedule.DTO)
                : service.AddSchedule(sdKey, CurrentSchedule.DTO);
            SaveAndClose(request, CurrentSchedule.Id.ToString(), "SaveSchedule");
        }
    }
}
