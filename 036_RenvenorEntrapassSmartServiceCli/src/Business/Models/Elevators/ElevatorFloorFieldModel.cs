/*
 * Holds one elevator floor's fields as a property-store model. Every settable property reads and
 * writes through ModelBase's GetProperty and SetProperty, keyed by its own name, so the base class
 * owns the values. The nullable fields can hold "no value" apart from zero or false, and most of
 * them match names produced by the extra-field flag conversion.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    public class ElevatorFloorFieldModel : ModelBase, IComponent
    {
        public int Id
        {
            get { return GetProperty<int>(nameof(Id)); }
            set { SetProperty(value, nameof(Id)); }
        }

        /// <summary>
        /// Computed, with no setter and nothing stored: it always reports Floor, which marks this
        /// model as a floor when it is handled as an IComponent.
        /// </summary>
        public ComponentType Component
        {
            get { return ComponentType.Floor; }
        }

        public int? SiteId
        {
            get { return GetProperty<int?>(nameof(SiteId)); }
            set { SetProperty(value, nameof(SiteId)); }
        }

        public int? GatewayId
        {
            get { return GetProperty<int?>(nameof(GatewayId)); }
            set { SetProperty(value, nameof(GatewayId)); }
        }

        public int? ConnectionId
        {
            get { return GetProperty<int?>(nameof(ConnectionId)); }
            set { SetProperty(value, nameof(ConnectionId)); }
        }

        /// <summary>
        /// Description is stored under its own key, separate from Description1 and Description2;
        /// nothing here combines them.
        /// </summary>
        public string Description
        {
            get { return GetProperty<string>(nameof(Description)); }
            set { SetProperty(value, nameof(Description)); }
        }

        public string Description1
        {
            get { return GetProperty<string>(nameof(Description1)); }
            set { SetProperty(value, nameof(Description1)); }
        }

        public string Description2
        {
            get { return GetProperty<string>(nameof(Description2)); }
            set { SetProperty(value, nameof(Description2)); }
        }

        public bool? AllValid
        {
            get { return GetProperty<bool?>(nameof(AllValid)); }
            set { SetProperty(value, nameof(AllValid)); }
        }

        public int? ItemCount
        {
            get { return GetProperty<int?>(nameof(ItemCount)); }
            set { SetProperty(value, nameof(ItemCount)); }
        }
    }
}
