/*
 * Holds a controller's default capacity limits and per-door defaults: counts of doors, relays,
 * inputs and outputs, each with an overall maximum and an Inboard maximum (doors also an Extended
 * maximum), plus an array of DoorConfigModel slots. Every limit is int?, so null is a separate
 * case from a limit of zero.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public class ControllerDefaultConfigModel : ModelBase
    {
        public int? DoorMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? InboardDoorMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ExtendedDoorMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? RelayMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? InboardRelayMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? InputMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? InboardInputMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? OutputMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? InboardOutputMax
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoorConfigs is an array, so its length is fixed once assigned; nothing in this class
        /// ties that length to DoorMax, InboardDoorMax or ExtendedDoorMax.
        /// </summary>
        public DoorConfigModel[] DoorConfigs
        {
            get => GetProperty<DoorConfigModel[]>();
            set => SetProperty(value);
        }
    }
}
