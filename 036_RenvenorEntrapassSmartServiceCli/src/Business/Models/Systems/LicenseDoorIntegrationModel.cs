/*
 * Describes a door integration license entry on top of DataComponentModel. It adds an integration
 * id, panel and door format texts, two optional door-feature switches and the supported gateway
 * types, all held through inherited GetProperty and SetProperty calls.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class LicenseDoorIntegrationModel : DataComponentModel
    {
        #region Properties
		public int? IntegrationID
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// Each format is held as a pair of strings, a description and a value, which this class
		/// never checks against each other.
		/// </summary>
		public string LicenseDoorPanelDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string LicenseDoorPanelDevice
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string LicenseDoorPanelFormatDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string LicenseDoorPanelFormat
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string LicenseDoorFormatDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string LicenseDoorFormat
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		/// <summary>
		/// bool? leaves three states, so null means not set rather than false.
		/// </summary>
		public bool? LicenseDoorIsDoorContact
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		public bool? LicenseDoorIsREX
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

		/// <summary>
		/// This is nullable, so null stays apart from every GatewayTypesFlags value, zero included.
		/// </summary>
		public GatewayTypesFlags? GatewayTypeSupported
        {
            get => GetProperty<GatewayTypesFlags?>();
            set => SetProperty(value);
        }
        #endregion
	}
}
