/*
 * Decides whether an event should count as watched. The event must first carry the watch flag. It
 * then counts if its first parameter matches a device in any of the operator's six monitored
 * collections, provided that device was added to monitoring before the event happened. Otherwise
 * it counts only when system-event watching is on and the component is not one of four excluded
 * types.
 */
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class EventHelper
    {
        /// <summary>
        /// Check if item in watch list
        /// </summary>
        /// <param name="eventmodel"></param>
        /// <returns></returns>
        public static bool IsEventWatched(EventInfoModel eventmodel)
        {
            // Only a WatchList value of exactly 1 continues; any other value means not watched,
            // whatever the monitored lists hold.
            if (eventmodel.WatchList != 1)
            {
                return false;
            }

            // A device matches only on ID and only if monitoring started strictly before the event
            // time. An event at the very instant monitoring began does not match. The same test is
            // repeated for relays, inputs, partitions, virtual keypads and zones. The first match
            // returns true, so the order does not change the result.
            if (ApplicationContext.Current.OperatorSpace.Doors.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }

            if (ApplicationContext.Current.OperatorSpace.Relays.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }

            if (ApplicationContext.Current.OperatorSpace.Inputs.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }

            if (ApplicationContext.Current.OperatorSpace.Partitions.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }

            if (ApplicationContext.Current.OperatorSpace.VirtualKeypads.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }
            if (ApplicationContext.Current.OperatorSpace.Zones.MonitoredDeviceCollection.Where(w => (w.DeviceID == eventmodel.Parameter1Id && w.MonitoredDateTime < eventmodel.EventDateTime)).FirstOrDefault() != null)
            {
                return true;
            }

            // This is the fallback for flagged events that matched no monitored device. Printer
            // manager, request-to-exit button, report app frame and schedule components are never
            // watched this way. Every other component is watched while WatchSystemEvent is true.
            if ((eventmodel.Parameter1Component != ComponentType.ComponentPrinterManager &&
                       eventmodel.Parameter1Component != ComponentType.RequestToExitButton &&
                       eventmodel.Parameter1Component != ComponentType.ReportChangeAppFrame &&
                       eventmodel.Parameter1Component != ComponentType.Schedule) &&
                        ApplicationContext.Current.OperatorSpace.WatchSystemEvent == true  //for watching system events
                       )
            {
                return true;
            }
            return false;
        }
    }
}
