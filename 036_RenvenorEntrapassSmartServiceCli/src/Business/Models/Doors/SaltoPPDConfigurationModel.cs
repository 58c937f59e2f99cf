/*
 * Holds one Salto PPD configuration: the chosen encoder's id and name, two nullable menu settings,
 * a PIN and the door ids it covers.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class SaltoPPDConfigurationModel : ModelBase
    {
        public int? EncoderID { get => GetProperty<int?>(); set => SetProperty(value); }

        public string EncoderName { get => GetProperty<string>(); set => SetProperty(value); }

        public int? EnableMenuInitializeDoors { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? EnableMenuEmergencyOpen { get => GetProperty<int?>(); set => SetProperty(value); }

        public string PIN { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// DoorIDList is a single DoorIDListModel object, not a List, so the door ids are reached
        /// through that model.
        /// </summary>
        public DoorIDListModel DoorIDList { get => GetProperty<DoorIDListModel>(); set => SetProperty(value); }
    }
}
