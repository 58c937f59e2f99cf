using System;

namespace Renvenor.Entrapass.Entities
{
	public class SmartlinkEvent
    {
	    /// <summary>
	    /// ReceivedTimestamp is set only here, from local time, so it records when the object was
	    /// created and not when the event happened.
	    /// </summary>
	    public SmartlinkEvent()
	    {
			ReceivedTimestamp = DateTime.Now;
	    }

		public string EventText { get; set; }

		public DateTime EventDateTime { get; set; }

		/// <summary>
		/// Text date and time, kept apart from EventDateTime; nothing here keeps them in step.
		/// </summary>
		public string EventDate { get; set; }

		public string EventTime { get; set; }

		public int EventNumber { get; set; }

		public int Color { get; set; }

		public int ColorType { get; set; }

		public int WatchList { get; set; }

		public string Uuid { get; set; }

		public string Source { get; set; }

		public string Ref { get; set; }

		public string UVideo { get; set; }

		public string Graphic { get; set; }

		public int? VView { get; set; }

		public int ToBeAcknowledge { get; set; }

		public int EventID { get; set; }

		/// <summary>
		///  DateTime point of receiving of this event by SL SDK.
		/// </summary>
		public DateTime ReceivedTimestamp { get; private set; }

		/// <summary>
		/// The time and date that the event occurred as a numeric value.
		/// Do not confuse this with the ReceivedTimestamp property which is used as a numeric timestamp internally by the SDK.
		/// </summary>
		public DateTime TimeStamp { get { return EventDateTime; } }

		/// <summary>
		/// The description of this even as a formatted string of the date, time , event action and event point.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// A true or false value that indicates if there is a event video recording available.
		/// </summary>
		public bool HasPlaybackVideo { get; set; }

		/// <summary>
		/// is true or false value that indicates if there is a live-stream available.
		/// </summary>
		public bool HasLiveVideo { get; set; }

		/// <summary>
		/// A file or name of the file of the graphical icon to use.
		/// </summary>
		public bool HasGraphic { get; set; }

		/// <summary>
		/// The conditional notification event that was reported.
		/// </summary>
		public SmartLinkNotificationType Notification { get; set; }
	}

	/// <summary>
	/// Values are powers of two, but the enum has no Flags attribute.
	/// </summary>
	public enum SmartLinkNotificationType
	{
		None = 0,
		ActiveDirectoryChanged = 4,
		ActiveDirectorySyncRequested = 8,
		Unknown = None,
		CommandAsynchronous = ActiveDirectorySyncRequested
	}
}
