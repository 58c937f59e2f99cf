/*
 * Holds an operator's saved workspace: its name, active flag, dates, tabs, floating windows, and
 * one customization object per section of the interface. Most settings go through ModelBase's
 * GetProperty and SetProperty. The name, dates, tabs, windows and selected tab index are plain
 * auto-properties. Each section getter passes a factory for a default SectionCustomization or
 * ViewCustomization, and those defaults carry the component or subcomponent type that the
 * section's monitoring events later report.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class OperatorSpaceModel : ModelBase
	{
		/// <summary>
		/// Each new model gets a fresh random Guid; because the setter is private, outside code
		/// cannot assign it directly.
		/// </summary>
		public Guid Id { get; private set; } = Guid.NewGuid();
		public string Name { get; set; }
		public bool Active { get; set; }

		public DateTime DateCreated { get; set; }
		public DateTime DateModified { get; set; }

		/// <summary>
		/// Keyed by string, and no default factory is passed, unlike the section properties below.
		/// </summary>
		public IDictionary<string, IEnumerable<TableColumns>> SavedTableColumns { get => GetProperty<IDictionary<string, IEnumerable<TableColumns>>>(); set => SetProperty(value); }

		/// <summary>
		/// Tabs and FloatingWindows each start as a new empty list per instance, so they can be
		/// used without a null check unless null is assigned later.
		/// </summary>
		public IList<TabCustomization> Tabs { get; set; } = new List<TabCustomization>();

		public IEnumerable<WindowCustomization> FloatingWindows { get; set; } = new List<WindowCustomization>();

		public bool WatchSystemEvent { get => GetProperty<bool>(); set => SetProperty(value); }

		public int AccountId { get => GetProperty<int>(); set => SetProperty(value); }

		public int SelectedTabIndex { get; set; }

		public SectionCustomization AccessLevels { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization Schedules { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		/// <summary>
		/// Doors, Inputs, Relays and Intrusion default to a matching ComponentType.
		/// SectionCustomization passes that type into its AddedToMonitored and RemovedFromMonitored
		/// events, so changing it here changes what subscribers receive.
		/// </summary>
		public SectionCustomization Doors { get => GetProperty(() => new SectionCustomization(ComponentType.AsiDoor)); set => SetProperty(value); }

		public SectionCustomization SiteInfo { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization Holidays { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization TenantList { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization Inputs { get => GetProperty(() => new SectionCustomization(ComponentType.AsiInput)); set => SetProperty(value); }

		public SectionCustomization Relays { get => GetProperty(() => new SectionCustomization(ComponentType.AsiRelay)); set => SetProperty(value); }

		public SectionCustomization Keyboards { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		/// <summary>
		/// Zones, Partitions and VirtualKeypads leave ComponentType as Undefined and set only the
		/// SubComponentType.
		/// </summary>
		public SectionCustomization Zones { get => GetProperty(() => new SectionCustomization(subComponentType: SubComponentType.Zone)); set => SetProperty(value); }

		public SectionCustomization Partitions { get => GetProperty(() => new SectionCustomization(subComponentType: SubComponentType.Partition)); set => SetProperty(value); }

		public SectionCustomization VirtualKeypads { get => GetProperty(() => new SectionCustomization(subComponentType: SubComponentType.VirtualKeypad)); set => SetProperty(value); }

		public SectionCustomization Maps { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		/// <summary>
		/// Cards and Tenants use ViewCustomization instead, whose accordion and grid column
		/// settings are edited through OperatorSpaceExtensions.
		/// </summary>
		public ViewCustomization Cards { get => GetProperty(() => new ViewCustomization()); set => SetProperty(value); }

		public ViewCustomization Tenants { get => GetProperty(() => new ViewCustomization()); set => SetProperty(value); }

		public SectionCustomization Intrusion { get => GetProperty(() => new SectionCustomization(ComponentType.Intrusion)); set => SetProperty(value); }

		public SectionCustomization CustomReport { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization Operators { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization Video { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }

		public SectionCustomization TableListView { get => GetProperty(() => new SectionCustomization()); set => SetProperty(value); }
	}
}
