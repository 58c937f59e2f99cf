/*
 * Holds the state of one device row: its name, id, component and subcomponent types, and two email
 * notification flags, each stored through GetProperty and SetProperty. ManageDeviceListItemControl
 * binds DeviceName and EmailNotificationVisible and reads the other values when its icons are
 * clicked.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.ManageDeviceList
{
	public class ManageDeviceListItemViewModel : ViewModelBase
	{
		#region properties

		public string DeviceName
		{
			get => GetProperty<string>();
			set => SetProperty(value);
		}

		public int DeviceId
		{
			get => GetProperty<int>();
			set => SetProperty(value);
		}

		public bool EmailNotification
		{
			get => GetProperty<bool>();
			set => SetProperty(value);
		}

		public ComponentType ComponentType
		{
			get => GetProperty<ComponentType>();
			set => SetProperty(value);
		}

		public SubComponentType SubComponentType
		{
			get => GetProperty<SubComponentType>();
			set => SetProperty(value);
		}

		public bool EmailNotificationVisible
		{
			get => GetProperty<bool>();
			set => SetProperty(value);
		}

		#endregion

		#region constructors

		public ManageDeviceListItemViewModel()
		{
		}

		#endregion
	}
}
