using Newtonsoft.Json;
using Newtonsoft.Json.Converters;




namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers


{
	/// <summary>
	/// firmware Model contains data about individual firmware loads
	/// </summary>
	public class FirmwareModel : DataComponentModel
	{
		/// <summary> 
		/// The type of the controller this firmware is identified for
		/// </summary>
		public ControllerTypes? ControllerType
		{
			// The type is nullable, so a null ControllerType is a valid state. Callers must handle
			// firmware that has no controller type set.
			get => GetProperty<ControllerTypes?>(nameof(ControllerType));
			set => SetProperty(value, nameof(ControllerType));
		}

		/// <summary> 
		/// The type of Firmware this instance describes (controller firmware, config firmware, etc.)
		/// </summary>
		public FirmwareTypes? FirmwareType
		{
			// This reads with the same nullable type the setter stores. A null FirmwareType means
			// no type is recorded.
			get => GetProperty<FirmwareTypes?>(nameof(FirmwareType));
			set => SetProperty(value, nameof(FirmwareType));
		}

		/// <summary> 
		/// Descriptive (text) string used in programming display to identify the firmware
		/// </summary>
		public string FirmwareDescription
		{
			get => GetProperty<string>(nameof(FirmwareDescription));
			set => SetProperty(value, nameof(FirmwareDescription));
		}

		/// <summary> 
		/// Sortable string containing software versions number used to identify the firmware.
		/// </summary>
		public string FirmwareVersion
		{
			get => GetProperty<string>(nameof(FirmwareVersion));
			set => SetProperty(value, nameof(FirmwareVersion));
		}

	}
}
