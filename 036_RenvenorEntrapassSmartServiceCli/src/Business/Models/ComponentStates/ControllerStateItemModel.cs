/*
 * Reads a controller's state from the inherited Properties dictionary each time a property is
 * accessed. EXIST and the reset and tamper-alarm flags are plain bools, while the tamper schedule,
 * AC and power entries are bool?, so their converter can report no value.
 */
using System.Collections.Generic;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Controller state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class ControllerStateItemModel : ComponentStateItemModel
    {
        public bool Exist => Properties.GetValueOrDefault("EXIST").ToBoolean();

        /// <summary>
        /// The integer code is cast to ControllerStateEnum without a range check, so an integer
        /// with no matching member is still returned as that number.
        /// </summary>
        public ControllerStateEnum? ControllerFailure => (ControllerStateEnum?)Properties.GetValueOrDefault("CONTROLLERFAILURE").ToNullableInt32();

        public bool HardReset => Properties.GetValueOrDefault("HARDRESET").ToBoolean();

        public bool SoftReset => Properties.GetValueOrDefault("SOFTRESET").ToBoolean();

        public bool TamperAlarm => Properties.GetValueOrDefault("TAMPERALARM").ToBoolean();

        public bool? TamperSchedule => Properties.GetValueOrDefault("TAMPERSCHEDULE").ToNullableBoolean();

        public bool? AcAlarm => Properties.GetValueOrDefault("ACALARM").ToNullableBoolean();

        public bool? AcSchedule => Properties.GetValueOrDefault("ACSCHEDULE").ToNullableBoolean();

        public bool? PowerAlarm => Properties.GetValueOrDefault("POWERALARM").ToNullableBoolean();

        public bool? PowerSchedule => Properties.GetValueOrDefault("POWERSCHEDULE").ToNullableBoolean();
    }
}
