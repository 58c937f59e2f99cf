/*
 * Shows an input device in a grid row, adding three small state icons to the right-hand area of
 * the base DeviceGridViewItem. The constructor creates and places the icons, and SetBindings then
 * ties them to an InputStateItemModel. The model's State property drives the base DeviceIcon and
 * two of the icons, while Armed drives the arm icon. Each binding runs one way, from the model
 * through a converter to an image.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Converters.Inputs;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI.Converters.Relays;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
	public class InputDeviceGridViewItem : DeviceGridViewItem
	{
		private NImageBox armIcon;

		private NImageBox superviseIcon;

		private NImageBox supervisionIcon;

		public InputDeviceGridViewItem()
		{
			this.InitializeInputComponents();
		}

		/// <summary>
		/// Call this after construction, because the icons it binds are created in the constructor.
		/// </summary>
		public void SetBindings(InputStateItemModel inputStateItemModel)
		{
			// Each converter is also given the whole model, so it can read more than the single
			// bound value.
			Converters.Inputs.InputToSymbolConverter converter = new Converters.Inputs.InputToSymbolConverter(inputStateItemModel, false);
			this.Binding<InputStateItemModel, InputStateEnum?>(inputStateItemModel, (InputStateItemModel s) => s.State).On<InputStateItemModel, NImageBox, NImage>(this.DeviceIcon, (NImageBox l) => l.Image).Converter(converter, false).OneWay(true);
			Converters.Inputs.InputArmedToSymbolConverter inputArmedToSymbol = new Converters.Inputs.InputArmedToSymbolConverter(inputStateItemModel, false);
			this.Binding<InputStateItemModel, bool?>(inputStateItemModel, (InputStateItemModel s) => s.Armed).On<InputStateItemModel, NImageBox, NImage>(this.armIcon, (NImageBox l) => l.Image).Converter(inputArmedToSymbol, false).OneWay(true);
			Converters.Inputs.InputSupervisionToSymbolConverter inputSupervisionToSymbol = new Converters.Inputs.InputSupervisionToSymbolConverter(inputStateItemModel, false);
			// Three bindings watch the same State property, so one State change refreshes the
			// device image and both supervision icons, each through its own converter.
			this.Binding<InputStateItemModel, InputStateEnum?>(inputStateItemModel, (InputStateItemModel s) => s.State).On<InputStateItemModel, NImageBox, NImage>(this.superviseIcon, (NImageBox l) => l.Image).Converter(inputSupervisionToSymbol, false).OneWay(true);
			Converters.Inputs.InputSupervisionTypeToSymbolConverter inputSupervisionTypeToSymbol = new Converters.Inputs.InputSupervisionTypeToSymbolConverter(inputStateItemModel, false);
			// This converter differs from the one on the line above, so the two supervision icons
			// can show different images for the same State.
			this.Binding<InputStateItemModel, InputStateEnum?>(inputStateItemModel, (InputStateItemModel s) => s.State).On<InputStateItemModel, NImageBox, NImage>(this.supervisionIcon, (NImageBox l) => l.Image).Converter(inputSupervisionTypeToSymbol, false).OneWay(true);
		}

		private void InitializeInputComponents()
		{
			this.armIcon = new NImageBox { UserClass = "SmallStateIcon" };
			this.superviseIcon = new NImageBox { UserClass = "SmallStateIcon" };
			this.supervisionIcon = new NImageBox { UserClass = "SmallStateIcon" };
			// Each icon is added in its own call, in the order arm, supervise, supervision.
			base.AddRightElement(new NWidget[]
			{
				this.armIcon
			});
			base.AddRightElement(new NWidget[]
			{
				this.superviseIcon
			});
			base.AddRightElement(new NWidget[]
			{
				this.supervisionIcon
			});
		}
	}
}
