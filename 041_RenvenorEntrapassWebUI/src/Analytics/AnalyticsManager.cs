/*
 * Turns screen views and events into Google Analytics key/value payloads and posts them through a
 * tracker, but only while AllowTracking is true. SendScreenView and SendEvent each build a
 * dictionary and pass it to Send. Send creates a tracker for the stored tracking id on every call,
 * fills in app name, version and language, then sends the payload.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Net.Http;
using GoogleAnalytics;

namespace Renvenor.Entrapass.Web.UI.Analytics
{
    public class AnalyticsManager : IAnalytics
    {
        private readonly string trackingId;

        public AnalyticsManager(string trackingId, bool track = true)
        {
            this.trackingId = trackingId;
            AllowTracking = track;
        }

        public string ApplicationVersion { get; set; }

        public string ApplicationName { get; set; }

        public bool AllowTracking { get; set; }

        public void SendScreenView(string viewName)
        {
            var postData = new Dictionary<string, string>
            {
                { "t", HitType.ScreenView.ToString().ToLower() },
                { "cd", viewName }
            };

            Send(postData);
        }

        public void SendEvent(EventCategory category, string label, ActionType actionType, int? value = null)
        {
            var postData = new Dictionary<string, string>
            {
                { "t", HitType.Event.ToString().ToLower() },
                { "ec", category.ToString() },
                { "ea", actionType.ToString() },
                { "el", label }
            };

            if (value.HasValue)
            {
                // The "ev" key is added only when a value is given, so 5 is sent as "5" and null
                // sends no value key at all.
                postData.Add("ev", value.ToString());
            }

            this.Send(postData);
        }

        public void Send(Dictionary<string, string> postData)
        {
            // With tracking off, no tracker is created and the payload is dropped.
            if (this.AllowTracking)
            {
                SimpleTracker tracker = global::GoogleAnalytics.NOV.AnalyticsManager.Current.CreateTracker(trackingId);
                global::GoogleAnalytics.NOV.AnalyticsManager.Current.AutoTrackNetworkConnectivity = true;
                
                // A null name or version keeps whatever the tracker already holds instead of
                // overwriting it.
                tracker.AppName = this.ApplicationName ?? tracker.AppName;
                tracker.AppVersion = this.ApplicationVersion ?? tracker.AppVersion;
                // Uses the signed-in operator's language code, or the current UI culture name (for
                // example "fr-CA") when there is no operator.
                tracker.Language = ApplicationContext.Current.SmartService.Operator?.LanguageCode ?? CultureInfo.CurrentUICulture.Name;
                tracker.Send(postData);
            }
        }
    }
}
