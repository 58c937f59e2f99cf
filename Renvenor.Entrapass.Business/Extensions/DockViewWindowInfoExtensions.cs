/*
 * Looks up, at each call, the signed-in operator in the shared RenvenorContext and answers with
 * the one menu flag that the window's Type string selects; no state is kept between calls.
 */
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.Extensions
{
    public static class DockViewWindowInfoExtensions
    {
        /// <summary>
        /// Whether the logged-in operator may open the screen the docked window shows (the menu
        /// right of that screen); a kind of screen not known is not opened.
        /// </summary>
        public static bool HasAccess(this DockViewWindowInfo window)
        {
            // Before anyone signs in this is Operator.Empty, so its flags decide the answer.
            var op = RenvenorContext.Instance.Operator;
            // Matching is exact and case-sensitive: "door", or a null Type, falls through to
            // default.
            switch (window.Type)
            {
                case "CONTROLLER": return op.IsMenuHardwareSetupControllerEnabled;
                case "DOOR": return op.IsMenuOperationDoorEnabled;
                case "RELAY": return op.IsMenuOperationRelayEnabled;
                case "INPUT": return op.IsMenuOperationInputEnabled;
                case "CARD": return op.IsMenuOperationCardEnabled;
                case "ACCESSLEVEL": return op.IsMenuConfigurationAccessLevelEnabled;
                case "SCHEDULES": return op.IsMenuConfigurationSchedulesEnabled;
                case "HOLIDAY": return op.IsMenuConfigurationHolidayEnabled;
                case "TENANT": return op.IsMenuConfigurationTenantsEnabled;
                case "EVENT": return op.IsMenuOperationEventEnabled;
                case "VIDEO": return op.IsMenuOperationVideoEnabled;
                case "MAP": return op.IsMenuOperationMapEnabled;
                case "REPORT": return op.IsMenuOperationReportEnabled;
                // A new kind of screen needs its own case here, or its windows are refused.
                default: return false;
            }
        }
    }
}
