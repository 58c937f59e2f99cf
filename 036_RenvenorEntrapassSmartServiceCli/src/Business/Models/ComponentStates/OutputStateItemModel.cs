/*
 * Exposes output state values read by upper-case key from the inherited Properties dictionary,
 * converting each one with ToInt32 or ToBoolean every time it is accessed; nothing is cached.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public class OutputStateItemModel: ComponentStateItemModel
    {
       
        /// <summary>
        /// This is cast from a plain int, so the nullable result is never null.
        /// </summary>
        public ControllerStateEnum? ControllerExist => (ControllerStateEnum?)Properties.GetValueOrDefault("CONTROLLEREXIST").ToInt32();
        
        public bool ControllerFailure => Properties.GetValueOrDefault("CONTROLLERFAILURE").ToBoolean();

        public bool OutputExist => Properties.GetValueOrDefault("OUTPUTEXIST").ToBoolean();

        public bool AlarmSystemExist => Properties.GetValueOrDefault("ALARMSYSTEMEXIST").ToBoolean();

        public bool Armed => Properties.GetValueOrDefault("ARMED").ToBoolean();

        public bool Alarm1 => Properties.GetValueOrDefault("ALARM1").ToBoolean();

        public bool Alarm2 => Properties.GetValueOrDefault("ALARM2").ToBoolean();

        public bool ArmingSchedule => Properties.GetValueOrDefault("ARMINGSCHEDULE").ToBoolean();

        public bool DisarmingSchedule => Properties.GetValueOrDefault("DISARMINGSCHEDULE").ToBoolean();

        public bool StatusRelay => Properties.GetValueOrDefault("STATUSRELAY").ToBoolean();
    }
}
