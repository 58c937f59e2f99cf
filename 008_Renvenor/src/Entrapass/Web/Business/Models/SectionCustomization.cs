/*
 * Holds per-section view settings and tracks which devices an operator monitors, raising events
 * when that set changes. Monitored holds device IDs, and MonitoredDeviceCollection holds the
 * matching name and time entries. MonitorDevice and UnmonitorDevice keep the two in step. The
 * private collection handler turns each Add or Remove on Monitored into AddedToMonitored or
 * RemovedFromMonitored, carrying the section's component and subcomponent types. Properties marked
 * Ignore are left out of CsvHelper mapping.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class SectionCustomization : ModelBase
	{
		
		/// <summary>
		/// Both events are raised with a null sender; subscribers read the device ID, name and
		/// section types from the event arguments.
		/// </summary>
		public event EventHandler<MonitoredCollectionChangedEventArgs> AddedToMonitored;
		public event EventHandler<MonitoredCollectionChangedEventArgs> RemovedFromMonitored;

		public SectionCustomization(ComponentType componentType = ComponentType.Undefined, SubComponentType subComponentType = SubComponentType.Undefined)
		{
			Monitored = new ObservableCollection<int>();
			// The handler is attached only here, to the collection this constructor creates.
			Monitored.CollectionChanged += Monitored_CollectionChanged;
			MonitoredDeviceCollection = new System.Collections.ObjectModel.Collection<MonitoredDeviceModel>();
			// Within this class ComponentType is assigned only here, so the value given at
			// construction stays fixed.
			ComponentType = componentType;
			SubComponentType = subComponentType;
		}

		public ICollection<int> Pinned { get => GetProperty(() => (ICollection<int>)new List<int>()); set => SetProperty(value); }

		public IDictionary<string, bool> TreeViewItemExpandedState { get => GetProperty<IDictionary<string, bool>>(new Dictionary<string, bool>()); set => SetProperty(value); }

		public ObservableCollection<int> Monitored { get => GetProperty<ObservableCollection<int>>(); set => SetProperty(value); }

		public int DefaultSite { get => GetProperty<int>(); set => SetProperty(value); }

		[IgnoreAttribute]
		public bool AccessLevelDoorViewSelected { get => GetProperty<bool>(); set => SetProperty(value); }

		[IgnoreAttribute]
		public ICollection<MonitoredDeviceModel> MonitoredDeviceCollection { get; private set; }

		[IgnoreAttribute]
		public ComponentType ComponentType { get; private set; }

		[IgnoreAttribute]
		public SubComponentType SubComponentType { get; set; }

		public void MonitorDevice(int deviceId, string deviceName)
		{
			// The name entry is added before the ID, so the handler can find the name when
			// Monitored raises its Add change; reversing these two lines would report an empty
			// name.
			MonitoredDeviceCollection.Add(new MonitoredDeviceModel() { DeviceID = deviceId, DeviceName = deviceName, MonitoredDateTime = DateTime.Now });
			Monitored.Add(deviceId);
		}

		public void UnmonitorDevice(int deviceId)
		{
			// If no entry has this ID, FirstOrDefault yields null and Collection.Remove changes
			// nothing; only the first entry with the ID is removed.
			MonitoredDeviceCollection.Remove(MonitoredDeviceCollection.Where(w => w.DeviceID == deviceId).FirstOrDefault());
			Monitored.Remove(deviceId);
		}

		public bool IsMonitored(int value)
		{
			return Monitored.Any(i => i == value);
		}

		private void Monitored_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Other actions, such as Reset, Replace or Move, raise no event.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Only the first new item is read, so a change that adds several IDs at once
					// reports just one. An ID added straight to Monitored without a name entry
					// is reported with an empty name.
					AddedToMonitored?.Invoke(null, new MonitoredCollectionChangedEventArgs((int)e.NewItems[0], MonitoredDeviceCollection.Where(w => w.DeviceID == (int)e.NewItems[0]).FirstOrDefault()?.DeviceName ?? string.Empty, ComponentType, SubComponentType));
					break;
				case NotifyCollectionChangedAction.Remove:
					// Removal events always carry an empty name; in UnmonitorDevice the name entry
					// is already removed before this runs.
					RemovedFromMonitored?.Invoke(null, new MonitoredCollectionChangedEventArgs((int)e.OldItems[0], string.Empty, ComponentType, SubComponentType));
					break;
			}
		}
	}
}
