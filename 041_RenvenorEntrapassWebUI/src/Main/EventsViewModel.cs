using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;
using Renvenor.Entrapass.Web.Server.Business.Models;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main
{
    /// <summary>
    /// The events of the session that the watch list shows, when each arrived, and how many arrived
    /// while the watch list was not looked at. While an operator is logged in (Start, from the
    /// host's Connected, to Dispose at logout) it reads the session's events from the server.
    /// </summary>
    public class EventsViewModel : ViewModelBase, IDisposable
    {
        private readonly CancellationTokenSource reading = new CancellationTokenSource();

        private readonly List<NativeWindowViewModel> alarmWindows = new List<NativeWindowViewModel>();

        private SoundPlayer soundPlayer;

        public ObservableCollection<EventInfoModel> Events { get; } = new ObservableCollection<EventInfoModel>();

        public Dictionary<EventInfoModel, DateTime> TimeCreated { get; } = new Dictionary<EventInfoModel, DateTime>();

        /// <summary>
        /// The events of each open report, by report id.
        /// </summary>
        public Dictionary<int, List<EventInfoModel>> ReportItemList { get; } = new Dictionary<int, List<EventInfoModel>>();

        public bool WatchListIsOpen
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool CountNewEvents
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public int NewEventCount
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                OnPropertyChanged(nameof(NewEventCountString));
                OnPropertyChanged(nameof(NewEventCountVisibility));
            }
        }

        public string NewEventCountString => NewEventCount.ToString(CultureInfo.CurrentCulture);

        public bool NewEventCountVisibility => NewEventCount > 0;

        public void ClearEvents()
        {
            Events.Clear();
            TimeCreated.Clear();
            NewEventCount = 0;
        }

        /// <summary>
        /// Starts reading the session's events: each read (EventsAndStayAlive, which also keeps the
        /// session alive) answers the events queued since the last one. Reads follow each other
        /// by the server's events delay (shorter while a report waits for events, longer after a
        /// failed read) until Dispose.
        /// </summary>
        public void Start()
        {
            var settings = ApplicationContext.Current.ServerSettings;
            Task.Run(() => ReadEventsAsync(settings, reading.Token));
        }

        private async Task ReadEventsAsync(ServerSettingsModel settings, CancellationToken cancellationToken)
        {
            var context = ApplicationContext.Current;
            while (!cancellationToken.IsCancellationRequested)
            {
                TimeSpan delay;
                try
                {
                    var events = (await context.EventService.GetListAsync(cancellationToken).ConfigureAwait(false)).ToList();
                    if (events.Count > 0)
                    {
                        if (context.ThreadManager.CallUIThread())
                        {
                            await context.Dispatcher.InvokeAsync(() => AddEvents(events, cancellationToken)).ConfigureAwait(false);
                        }
                        else
                        {
                            AddEvents(events, cancellationToken);
                        }
                    }

                    delay = ReportItemList.Count > 0 ? settings.EventsRefreshWithReportDelay : settings.EventsRefreshDelay;
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception)
                {
                    delay = settings.EventsRefreshErrorDelay;
                }

                try
                {
                    await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// On the UI thread: an event of an open report (its source, SRC, is the report's id) goes to
        /// that report's list; any other to the watch list with its arrival, counted while counting
        /// is on; an event to be acknowledged opens the alarm window.
        /// </summary>
        private void AddEvents(IEnumerable<EventInfoModel> events, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            foreach (var newEvent in events)
            {
                if (newEvent.Source is int report && ReportItemList.TryGetValue(report, out var reportEvents))
                {
                    reportEvents.Add(newEvent);
                    continue;
                }

                // The watch list reads the arrival when the event is added, so it is set first.
                TimeCreated[newEvent] = DateTime.Now;
                Events.Add(newEvent);
                if (CountNewEvents)
                {
                    NewEventCount++;
                }

                // None asks for no acknowledgement; Done is acknowledged already.
                if (newEvent.ToBeAcknowledge != ToBeAcknowledgeDisplayType.None && newEvent.ToBeAcknowledge != ToBeAcknowledgeDisplayType.Done)
                {
                    ShowAlarm(newEvent);
                }
            }
        }

        /// <summary>
        /// Opens the alarm window with the alarm sound; Acknowledge sends the acknowledgement (with
        /// the comment) to the server and closes the window. The sound stops once no alarm window
        /// is open.
        /// </summary>
        private void ShowAlarm(EventInfoModel alarm)
        {
            var context = ApplicationContext.Current;
            soundPlayer = soundPlayer ?? new SoundPlayer();
            var alarmView = ViewManager.Create(() => new AlarmView(null, SR.Alarm, alarm.EventText, alarm, soundPlayer));
            // The OK button and the already acknowledged message are for an alarm acknowledged elsewhere.
            alarmView.okButtonStackPanel.Visibility = ENVisibility.Collapsed;
            alarmView.acknowledgedMessageStackPanel.Visibility = ENVisibility.Collapsed;
            var window = context.WindowManager.CreateCustomWindow(SR.Alarm, alarmView, 540, 640, false);
            alarmView.acknowledge.Click += async args =>
            {
                try
                {
                    await context.WebPopAlarmService.ChangeArchivalStateAsync(alarm.Uuid, MessageArchivalStateTypes.Ack, alarmView.commentTextBox.Text);
                    context.WindowManager.Close(window);
                }
                catch (Exception exception)
                {
                    context.HandleError(exception);
                }
            };
            window.Closed += (sender, args) =>
            {
                alarmWindows.Remove(window);
                if (alarmWindows.Count == 0)
                {
                    soundPlayer.IsSoundPlaying = false;
                    soundPlayer.Mute();
                }
            };

            alarmWindows.Add(window);
            soundPlayer.IsSoundPlaying = true;
            soundPlayer.Play();
            context.WindowManager.Show(window);
        }

        /// <summary>
        /// At logout: reads stop, the alarm windows close.
        /// </summary>
        public void Dispose()
        {
            reading.Cancel();
            foreach (var window in alarmWindows.ToList())
            {
                ApplicationContext.Current.WindowManager?.Close(window);
            }

            soundPlayer?.Dispose();
            ClearEvents();
        }
    }
}
