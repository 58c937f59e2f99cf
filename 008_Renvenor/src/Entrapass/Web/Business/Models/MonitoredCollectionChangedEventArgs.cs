/*
 * Carries the device id, name, component type and sub-component type of a changed entry in a
 * monitored collection, as event data.
 */
using System;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class MonitoredCollectionChangedEventArgs : EventArgs
    {
        public MonitoredCollectionChangedEventArgs()
        {
        }

        /// <summary>
        /// SubComponentType defaults to None. The parameterless constructor leaves every property
        /// at its type default, to be set afterwards.
        /// </summary>
        public MonitoredCollectionChangedEventArgs(int deviceId, string deviceName, 
            ComponentType componentType, SubComponentType subComponentType = SubComponentType.None)
        {
            DeviceId = deviceId;
            DeviceName = deviceName;
            ComponentType = componentType;
            SubComponentType = subComponentType;
        }

        public int DeviceId { get; set; }
        public string DeviceName { get; set; }
        public ComponentType ComponentType { get; set; }
        public SubComponentType SubComponentType { get; set; }

    }
}
