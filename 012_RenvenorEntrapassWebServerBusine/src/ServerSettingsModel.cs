/*
 * Holds server configuration values, each with a default given as a string constant and converted
 * to its typed value when an instance is created. Properties parse their constants in
 * initializers, so a constant that fails Convert.ToInt32 or Version parsing would throw from the
 * constructor. Setters can replace any value afterwards.
 */
using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Server.Business.Models
{
    public class ServerSettingsModel
    {
        public const string DefaultApplicationId = "EntraPass Web";
        public const string DefaultSmartServiceEndPointAddress = "http://127.0.0.1:8801/SmartService";
        public const string DefaultServerVersion = "3.0.0.0";
        public const string DefaultEnrollmentRefreshDelay = "5";
        public const string DefaultEventsExpirationTime = "240";
        public const string DefaultComponentStatesDelayBetweenCalls = "3";
        public const string DefaultUserActivityDelay = "1";
        public const string DefaultDevicesEndOfUserScrolling = "500";
        public const string DefaultRegularEventsTimer = "5";
        public const string DefaultWelcomeMessage = "EntraPass Web";
        public const string DefaultWelcomeImageExtension = "";
        public const string DefaultPackEdgeVideoMandatoryVersion = "7.00.07";
        public const string DefaultPackHDVRVideoMandatoryVersion = "7.00.07";
        public const string DefaultPackVirtualKeypadMandatoryVersion = "7.00.07";
        public const string DefaultMaxAmountOfEvents = "5000";
        public const string DefaultCardsColumnsConfiguration = "UserName,CardState,FkCardType";
        public const string DefaultBeginningMacAddress = "00-50-F9";
        public const string DefaultMaxHorizontalColumns = "7";
        public const string DefaultMinMapHeight = "535";
        public const string DefaultMinMapWidth = "700";
        public const string DefaultMapMaxFileUploadSizeInBytes = "4194304";
        public const string DefaultMapImageUploadExtensions = "jpg, jpeg, png, bmp, gif, tif, tiff";
        public const string DefaultEventsRefreshDelay = "5";
        public const string DefaultEventsRefreshWithReportDelay = "100";
        public const string DefaultEventsRefreshErrorDelay = "30";

        public string ApplicationId { get; set; } = DefaultApplicationId;
        public string SmartServiceEndPointAddress { get; set; } = DefaultSmartServiceEndPointAddress;
        public Version ServerVersion { get; set; } = new Version(DefaultServerVersion);
        /// <summary>
        /// Read as minutes, so 5 gives five minutes.
        /// </summary>
        public TimeSpan EnrollmentRefreshDelay { get; set; } = TimeSpan.FromMinutes(Convert.ToInt32(DefaultEnrollmentRefreshDelay));
        /// <summary>
        /// 240 minutes is four hours.
        /// </summary>
        public TimeSpan EventsExpirationTime { get; set; } = TimeSpan.FromMinutes(Convert.ToInt32(DefaultEventsExpirationTime));
        /// <summary>
        /// Read as seconds, unlike the two minute values above.
        /// </summary>
        public TimeSpan ComponentStatesDelayBetweenCalls { get; set; } = TimeSpan.FromSeconds(Convert.ToInt32(DefaultComponentStatesDelayBetweenCalls));
        public TimeSpan UserActivityDelay { get; set; } = TimeSpan.FromSeconds(Convert.ToInt32(DefaultUserActivityDelay));
        /// <summary>
        /// Read as milliseconds, so 500 gives half a second.
        /// </summary>
        public TimeSpan DevicesEndOfUserScrolling { get; set; } = TimeSpan.FromMilliseconds(Convert.ToInt32(DefaultDevicesEndOfUserScrolling));
        public string WelcomeMessage { get; set; } = DefaultWelcomeMessage;
        public string WelcomeImageExtension { get; set; } = DefaultWelcomeImageExtension;
        /// <summary>
        /// Version parsing drops leading zeros, so 7.00.07 becomes Major 7, Minor 0, Build 7 and
        /// compares equal to 7.0.7.
        /// </summary>
        public Version PackEdgeVideoMandatoryVersion { get; set; } = new Version(DefaultPackEdgeVideoMandatoryVersion);
        public Version PackHDVRVideoMandatoryVersion { get; set; } = new Version(DefaultPackHDVRVideoMandatoryVersion);
        public Version PackVirtualKeypadMandatoryVersion { get; set; } = new Version(DefaultPackVirtualKeypadMandatoryVersion);
        public int MaxAmountOfEvents { get; set; } = Convert.ToInt32(DefaultMaxAmountOfEvents);
        /// <summary>
        /// Splitting on commas yields three column names, held in a new list that each instance can
        /// change on its own.
        /// </summary>
        public List<string> CardsColumnsConfiguration { get; set; } = new List<string>(DefaultCardsColumnsConfiguration.Split(','));
        public string BeginningMacAddress { get; set; } = DefaultBeginningMacAddress;
        /// <summary>
        /// MaxHorizontalColumns, MinMapHeight and MinMapWidth parse to 7, 535 and 700.
        /// </summary>
        public int MaxHorizontalColumns { get; set; } = Convert.ToInt32(DefaultMaxHorizontalColumns);
        public int MinMapHeight { get; set; } = Convert.ToInt32(DefaultMinMapHeight);
        public int MinMapWidth { get; set; } = Convert.ToInt32(DefaultMinMapWidth);
        /// <summary>
        /// 4194304 bytes is 4 × 1024 × 1024, four mebibytes.
        /// </summary>
        public int MapMaxFileUploadSizeInBytes { get; set; } = Convert.ToInt32(DefaultMapMaxFileUploadSizeInBytes);
        /// <summary>
        /// Split only on the comma, so every entry after the first keeps its leading space, e.g. "
        /// jpeg".
        /// </summary>
        public string[] MapImageUploadExtensions { get; set; } = DefaultMapImageUploadExtensions.Split(',');
        /// <summary>
        /// EventsRefreshDelay and EventsRefreshErrorDelay are in seconds, 5 and 30, while the
        /// report variant below is 100 milliseconds.
        /// </summary>
        public TimeSpan EventsRefreshDelay { get; set; } = TimeSpan.FromSeconds(Convert.ToInt32(DefaultEventsRefreshDelay));
        public TimeSpan EventsRefreshWithReportDelay { get; set; } = TimeSpan.FromMilliseconds(Convert.ToInt32(DefaultEventsRefreshWithReportDelay));
        public TimeSpan EventsRefreshErrorDelay { get; set; } = TimeSpan.FromSeconds(Convert.ToInt32(DefaultEventsRefreshErrorDelay));
        /// <summary>
        /// Has no default and stays null until assigned.
        /// </summary>
        public byte[] WelcomeImage { get; set; }
    }
}
