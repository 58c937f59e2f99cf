/*
 * Holds one watchlist event for display: a formatted date and time, a comma-joined description
 * built from four parameter texts, and the elapsed time, which also serves as the expiry check.
 */
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.EventList;

public class EventListItemViewModel : ViewModelBase
{
	public EventHandler EventExpired { get; set; }

	public ContextMenus ContextMenus { get; set; }

	public EventInfoModel EventInfoModel { get; set; }

	public TimeSpan TimeElapsed
	{
		get
		{
			return GetProperty<TimeSpan>("TimeElapsed");
		}
		set
		{
			// Past the server's EventsExpirationTime the value is not stored and EventExpired
			// fires instead. For example, with a 10 minute limit, 10:00 is stored but 10:01 raises
			// the event and keeps the old value.
			if (value > ApplicationContext.Current.ServerSettings.EventsExpirationTime)
			{
				EventExpired?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				SetProperty(value, "TimeElapsed");
			}
		}
	}

	public string EventDescription => new string[4] { EventInfoModel.Parameter1Text, EventInfoModel.Parameter2Text, EventInfoModel.Parameter3Text, EventInfoModel.Parameter4Text }.JoinWithComma();

	public string Date
	{
		get
		{
			DateTime? eventDateTime = EventInfoModel.EventDateTime;
			if (!eventDateTime.HasValue)
			{
				// With no event time, both Date and Time return null. Otherwise they use the
				// current culture's short date and long time formats.
				return null;
			}
			return eventDateTime.GetValueOrDefault().ToShortDateString();
		}
	}

	public string Time
	{
		get
		{
			DateTime? eventDateTime = EventInfoModel.EventDateTime;
			if (!eventDateTime.HasValue)
			{
				return null;
			}
			return eventDateTime.GetValueOrDefault().ToLongTimeString();
		}
	}
}
