// Stand-in for the Windows SDK for Google Analytics (GoogleAnalytics, GoogleAnalytics.NOV): an
// analytics service, not rebuilt. A tracker turns each hit into its measurement-protocol payload
// and queues it in memory; nothing is sent over the network.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoogleAnalytics
{
    public class SimpleTracker
    {
        private readonly string propertyId;
        private readonly Queue<string> queue;

        internal SimpleTracker(string propertyId, Queue<string> queue)
        {
            this.propertyId = propertyId;
            this.queue = queue;
        }

        public string AppName { get; set; }

        public string AppVersion { get; set; }

        public string Language { get; set; }

        public void Send(IDictionary<string, string> hit)
        {
            var parameters = new Dictionary<string, string> { { "v", "1" }, { "tid", propertyId }, { "an", AppName }, { "av", AppVersion }, { "ul", Language } };
            foreach (var pair in hit)
            {
                parameters[pair.Key] = pair.Value;
            }

            lock (queue)
            {
                queue.Enqueue(string.Join("&", parameters.Where(p => p.Value != null).Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value))));
            }
        }
    }
}

namespace GoogleAnalytics.NOV
{
    public class AnalyticsManager
    {
        private readonly Queue<string> queue = new Queue<string>();

        public static AnalyticsManager Current { get; } = new AnalyticsManager();

        public bool AutoTrackNetworkConnectivity { get; set; }

        public SimpleTracker CreateTracker(string propertyId)
        {
            return new SimpleTracker(propertyId, queue);
        }
    }
}
