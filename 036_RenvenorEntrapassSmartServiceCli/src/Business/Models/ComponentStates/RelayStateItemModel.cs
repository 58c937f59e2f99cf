/*
 * Reads relay state from Properties on every access; the controller fields use nullable
 * converters, so they can come back as null. Component always reports Relay.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public class RelayStateItemModel: ComponentStateItemModel
    {
        /// <summary>
        /// Unlike OutputStateItemModel, this goes through ToNullableInt32, so the cast result can
        /// be null.
        /// </summary>
        public ControllerStateEnum? ControllerExist => (ControllerStateEnum?)Properties.GetValueOrDefault("CONTROLLEREXIST").ToNullableInt32();

        public bool? ControllerFailure => Properties.GetValueOrDefault("CONTROLLERFAILURE").ToNullableBoolean();

        public bool RelayExist => Properties.GetValueOrDefault("RELAYEXIST").ToBoolean();

        public RelayStateEnum? State => Properties.GetValueOrDefault("STATE").ToRelayStateEnum();

        public bool ActivateTempo => Properties.GetValueOrDefault("ACTIVATETEMPO").ToBoolean();

        public ComponentType Component => ComponentType.Relay;
    }
}
