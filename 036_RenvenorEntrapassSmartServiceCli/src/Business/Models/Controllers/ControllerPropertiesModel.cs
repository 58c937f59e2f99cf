namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
	/// <summary>
	/// Controller Properties is a container for various  parameters related to a specific controller
	/// </summary>
	public class ControllerPropertiesModel : ModelBase
	{
		/// <summary>
		/// The maximum number of possible Door doors for this controller.
		/// Doors are the bundle of readers and input/outputs.
		/// </summary>
		public int DoorMax
		{
			// The key comes from nameof, so it always matches the property name. The getter and
			// setter must pass the same key, and renaming the property changes the key used.
			get => GetProperty<int>(nameof(DoorMax));
			// Any int is passed on here, zero and negative included. Nothing in this setter checks
			// it against OnboardDoorMax or ExtendedDoorMax.
			set => SetProperty(value, nameof(DoorMax));
		}

		/// <summary>
		/// The maximum number of local up to doors for this controller
		/// </summary>
		public int OnboardDoorMax
		{
			get => GetProperty<int>(nameof(OnboardDoorMax));
			// Same key pattern as DoorMax. This class never compares an onboard maximum with its
			// total.
			set => SetProperty(value, nameof(OnboardDoorMax));
		}

		/// <summary>
		/// The maximum number of (maintains ACU compatibilty, QAI-1) doors number for this controller
		/// </summary>
		public int ExtendedDoorMax
		{
			get => GetProperty<int>(nameof(ExtendedDoorMax));
			set => SetProperty(value, nameof(ExtendedDoorMax));
		}

		/// <summary>
		/// The maximum number of relay or output pairs for this controller.
		/// </summary>
		public int RelayMax
		{
			get => GetProperty<int>(nameof(RelayMax));
			set => SetProperty(value, nameof(RelayMax));
		}


		/// <summary>
		/// The maximum number of (onboard) relay or output pairs for this controller.
		/// </summary>
		public int OnboardRelayMax
		{
			get => GetProperty<int>(nameof(OnboardRelayMax));
			set => SetProperty(value, nameof(OnboardRelayMax));
		}

		/// <summary>
		/// The maximum number of monitored input state channels for this controller.
		/// </summary>
		public int InputMax
		{
			get => GetProperty<int>(nameof(InputMax));
			set => SetProperty(value, nameof(InputMax));
		}


		/// <summary>
		/// The maximum number of (onboard) monitored input state channels for this controller.
		/// </summary>
		public int OnboardInputMax
		{
			get => GetProperty<int>(nameof(OnboardInputMax));
			set => SetProperty(value, nameof(OnboardInputMax));
		}

		/// <summary> 
		/// The maximum number of individually controllable output state channels for this controller.
		/// </summary>
		public int OutputMax
		{
			get => GetProperty<int>(nameof(OutputMax));
			set => SetProperty(value, nameof(OutputMax));
		}

		/// <summary> 
		/// The maximum number of (onboard) individually controllable output state channels for this controller.
		/// </summary>
		public int OnboardOutputMax
		{
			get => GetProperty<int>(nameof(OnboardOutputMax));
			set => SetProperty(value, nameof(OnboardOutputMax));
		}

	}
}
