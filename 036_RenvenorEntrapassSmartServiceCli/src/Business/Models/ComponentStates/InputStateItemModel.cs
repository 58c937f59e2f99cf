/*
 * Reads an input's state from the inherited Properties dictionary. The state, supervision and
 * shunt codes are decoded through ComponentStateEnum, and the remaining flags are read as bools.
 */
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Input state model.
    /// </summary>
    public class InputStateItemModel : ComponentStateItemModel
    {
        /// <summary>
        /// The value is cast from a plain int and then widened to the nullable type, so this
        /// property never returns null, unlike the door model's nullable cast.
        /// </summary>
        public ControllerStateEnum? ControllerExist => (ControllerStateEnum)Properties.GetValueOrDefault("CONTROLLEREXIST").ToInt32();

        public bool ControllerFailure => Properties.GetValueOrDefault("CONTROLLERFAILURE").ToBoolean();

        public bool InputExist => Properties.GetValueOrDefault("INPUTEXIST").ToBoolean();

        public InputStateEnum? State => ComponentStateEnum.ToInputStateEnum(Properties.GetValueOrDefault("STATE"));

        public InputSupervisionEnum? Supervision => ComponentStateEnum.ToInputSupervisionEnum(Properties.GetValueOrDefault("SUPERVISION"));

        public InputShuntedByEnum? ShuntedBy => ComponentStateEnum.ToInputShuntedByEnum(Properties.GetValueOrDefault("SHUNTEDBY"));

        public bool? Armed => Properties.GetValueOrDefault("ARMED").ToNullableBoolean();

        public bool? Tamper => Properties.GetValueOrDefault("TAMPER").ToNullableBoolean();

        public bool? Trouble => Properties.GetValueOrDefault("TROUBLE").ToNullableBoolean();

        /// <summary>
        /// Wireless is read from the EXTERNALDOOR key, as in the door model.
        /// </summary>
        public bool? Wireless => Properties.GetValueOrDefault("EXTERNALDOOR").ToNullableBoolean();
    }
}
