// Stand-in for the Windows SDK for Google Analytics (GoogleAnalytics, GoogleAnalytics.NOV): an
// analytics service, not rebuilt. A tracker holds the application's names and drops each hit;
// nothing is sent.
using System.Collections.Generic;

namespace GoogleAnalytics
{
    public class SimpleTracker
    {
        public string AppName { get; set; }

        public string AppVersion { get; set; }

        public string Language { get; set; }

        public void Send(IDictionary<string, string> hit)
        {
        }
    }
}

namespace GoogleAnalytics.NOV
{
    public class AnalyticsManager
    {
        public static AnalyticsManager Current { get; } = new AnalyticsManager();

        public bool AutoTrackNetworkConnectivity { get; set; }

        public SimpleTracker CreateTracker(string propertyId)
        {
            return new SimpleTracker();
        }
    }
}
