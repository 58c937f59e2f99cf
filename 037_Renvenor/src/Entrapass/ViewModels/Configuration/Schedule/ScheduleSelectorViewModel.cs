/*
 * Lets the user pick a schedule in a child window and confirm it. SelectCommand is enabled
 * according to whether the latest value pushed into SelectedScheduleSubject is non-null. When
 * executed, it asks the selected schedule to refresh itself. Its callback then runs on the
 * dispatcher, clears cached ScheduleInfo entries and confirms with the selected schedule.
 * RefreshAndClose runs the same sequence.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Input;
using Indeed.Commands;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Models;


namespace Renvenor.Entrapass.ViewModels.Configuration.Schedule
{
    public class ScheduleSelectorViewModel : ChildWindowViewModelBase
    {
        #region Properties

        public ScheduleViewModel SelectedSchedule
        {
            get { return GetValue(() => SelectedSchedule); } 
            set { SetValue(() => SelectedSchedule, value); }
        }

        public GatewaySiteInfo CurrentGatewaySiteInfo
        {
            get { return GetValue(() => CurrentGatewaySiteInfo); } 
            set { SetValue(() => CurrentGatewaySiteInfo, value); }
        }

        public bool ViewIsBusy
        {
            get { return GetValue(() => ViewIsBusy); }
            set { SetValue(() => ViewIsBusy, value); }
        }

        public bool FilterExtendedSchedules
        {
            get { return GetValue(() => FilterExtendedSchedules); }
            set { SetValue(() => FilterExtendedSchedules, value); }
        }

        /// <summary>
        /// Select command.
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                // The enabled state comes from SelectedScheduleSubject, not from the
                // SelectedSchedule property.
                return CommandProvider.Get("SelectCommand", builder => builder
                    .Execute(() => SelectedSchedule.RefreshScheduleOnDoubleClick(si => DispatcherHelper.SafeDispatch(() =>
                    {
                        // Removing cached ScheduleInfo entries before confirming makes later reads
                        // fetch fresh schedule data instead of pre-refresh copies.
                        CacheManager.RemoveAllOfType<ScheduleInfo>();
                        ConfirmAndCloseCommand.Execute(SelectedSchedule);
                    }))).CanExecute(
                                SelectedScheduleSubject.Select(sc => sc != null)));
            }
        }

        #endregion //Properties




        #region Constructors

        public ScheduleSelectorViewModel()
        {
           
        }

        #endregion //Constructors

        #region Event Handlers

        /// <summary>
        /// ReplaySubject replays earlier selections to new subscribers, so CanExecute sees the
        /// current selection even if it subscribes late.
        /// </summary>
        public ReplaySubject<ScheduleViewModel> SelectedScheduleSubject = new ReplaySubject<ScheduleViewModel>();

        private void RefreshAndClose()
        {
            // SafeDispatch moves the cache clear and confirm onto the UI dispatcher when the
            // refresh callback fires.
            SelectedSchedule.RefreshScheduleOnDoubleClick(si => DispatcherHelper.SafeDispatch(() =>
            {
                CacheManager.RemoveAllOfType<ScheduleInfo>();
                ConfirmAndCloseCommand.Execute(SelectedSchedule);
            }));
        }

        #endregion //Event Handlers


    }
}
