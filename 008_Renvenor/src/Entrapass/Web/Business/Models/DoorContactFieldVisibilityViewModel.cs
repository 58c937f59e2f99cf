/*
 * Decides which door-contact fields the UI shows for a door, based on the door's KtType. All three
 * fields start visible and certain controller types hide some of them.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class DoorContactFieldVisibilityViewModel
    {
        public DoorContactFieldVisibilityViewModel(DoorModel doorModel)
        {
            IsExtendedOpenTimeVisible = true;
            IsPreAlarmDoorOpenedTooLongVisible = true;
            IsShuntScheduleVisible = true;
            // A door without a KtType keeps all three fields visible.
            if (!doorModel.KtType.HasValue)
            {
                return;
            }
        
            // Types in the first group, and any type not listed, change nothing. Example: Reader2,
            // Reader1, RosslareReader2 and ModuleDigitalOutput hide the pre-alarm and shunt
            // schedule fields but keep extended open time, while WeighStation hides all three.
            switch (doorModel.KtType.Value)
            {
                case KTTypes.ModuleAddressing:
                case KTTypes.ModuleTriggerOut:
                case KTTypes.Gateway2:
                case KTTypes.NewGateway2:
                case KTTypes.EvacUnit:
                    break;
                case KTTypes.Reader2:
                    IsPreAlarmDoorOpenedTooLongVisible = false;
                    IsShuntScheduleVisible = false;
                    break;
                case KTTypes.WeighStation:
                    IsExtendedOpenTimeVisible = false;
                    IsPreAlarmDoorOpenedTooLongVisible = false;
                    IsShuntScheduleVisible = false;
                    break;
                case KTTypes.Reader1:
                case KTTypes.RosslareReader2:
                    IsPreAlarmDoorOpenedTooLongVisible = false;
                    IsShuntScheduleVisible = false;
                    break;
                case KTTypes.ModuleDigitalOutput:
                    IsPreAlarmDoorOpenedTooLongVisible = false;
                    IsShuntScheduleVisible = false;
                    break;
            }
        }

        public bool IsExtendedOpenTimeVisible { get; set; }
        public bool IsPreAlarmDoorOpenedTooLongVisible { get; set; }
        public bool IsShuntScheduleVisible { get; set; }
    }
}
