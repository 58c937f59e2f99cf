/*
 * Shows a relay device in a grid row, adding a status icon and a temporary-state icon to the
 * right-hand area of the base DeviceGridViewItem. The constructor builds the icons, and
 * SetBindings ties the model's State to the base DeviceIcon and to both icons. Each binding runs
 * one way, and each target has its own converter, so one State change updates three images.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters.Relays;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
	public class RelayDeviceGridViewItem : DeviceGridViewItem
	{
		private NImageBox statusIcon;

		private NImageBox temporaryStateIcon;

		public RelayDeviceGridViewItem()
		{
			this.InitializeRelayComponents();
		}

		/// <summary>
		/// Call this after construction, because the icons it binds are created in the constructor.
		/// </summary>
		public void SetBindings(RelayStateItemModel relayStateItemModel)
		{
			// Unlike the other two converters, this one takes two flags instead of the model.
			Converters.Relays.RelayToSymbolConverter converter = new Converters.Relays.RelayToSymbolConverter(false, false);
			this.Binding<RelayStateItemModel, RelayStateEnum?>(relayStateItemModel, (RelayStateItemModel s) => s.State).On<RelayStateItemModel, NImageBox, NImage>(this.DeviceIcon, (NImageBox l) => l.Image).Converter(converter, false).OneWay(true);
			Converters.Relays.RelayStateToSymbolConverter relayStateToSymbol = new Converters.Relays.RelayStateToSymbolConverter(relayStateItemModel, false);
			this.Binding<RelayStateItemModel, RelayStateEnum?>(relayStateItemModel, (RelayStateItemModel s) => s.State).On<RelayStateItemModel, NImageBox, NImage>(this.statusIcon, (NImageBox l) => l.Image).Converter(relayStateToSymbol, false).OneWay(true);
			Converters.Relays.RelayTemporaryStateToSymbolConverter relayTemporaryStateToSymbol = new Converters.Relays.RelayTemporaryStateToSymbolConverter(relayStateItemModel, false);
			// The temporary-state icon follows the same State value as the status icon, but its
			// converter chooses its image separately.
			this.Binding<RelayStateItemModel, RelayStateEnum?>(relayStateItemModel, (RelayStateItemModel s) => s.State).On<RelayStateItemModel, NImageBox, NImage>(this.temporaryStateIcon, (NImageBox l) => l.Image).Converter(relayTemporaryStateToSymbol, false).OneWay(true);
		}

		private void InitializeRelayComponents()
		{
			this.statusIcon = new NImageBox { UserClass = "SmallStateIcon" };
			this.temporaryStateIcon = new NImageBox { UserClass = "SmallStateIcon" };
			// The status icon is added before the temporary-state icon, each in its own call.
			base.AddRightElement(new NWidget[]
			{
				this.statusIcon
			});
			base.AddRightElement(new NWidget[]
			{
				this.temporaryStateIcon
			});
		}
	}
}
