/*
 * Holds a monitored device's ID, display name and the time its monitoring started.
 */
using System;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class MonitoredDeviceModel
	{
		public int DeviceID { get; set; }
		public string DeviceName { get; set; }
		public DateTime MonitoredDateTime { get; set; }
	}
}
