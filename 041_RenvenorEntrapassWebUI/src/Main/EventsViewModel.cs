using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

namespace Renvenor.Entrapass.Web.UI.Main
{
    /// <summary>
    /// The events of the session that the watch list shows, when each arrived, and how many arrived
    /// while the watch list was not looked at.
    /// </summary>
    public class EventsViewModel : ViewModelBase, IDisposable
    {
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

        public void Dispose()
        {
            ClearEvents();
        }
    }
}
