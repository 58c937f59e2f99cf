/*
 * Holds one door and one schedule together as a plain data pair, with both properties freely
 * settable.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel
{
    public class AccessLevelScheduleModel
    {
        public DoorFieldModel Door { get; set; }
        public ScheduleModel Schedule { get; set; }
    }
}
