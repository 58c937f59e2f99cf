/*
 * Decides which Rex fields of a door are shown, from its KtType and whether it is an external
 * door. All seven flags start visible, and each type hides at most one of them.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class DoorRexFieldVisibilityViewModel
    {
        public DoorRexFieldVisibilityViewModel(DoorModel doorModel)
        {
            // A null ExternalDoor counts as not external, so NewGateway2 and EvacUnit doors then
            // keep relock on Rex visible.
            var isExternal = doorModel.ExternalDoor.GetValueOrDefault();

            // Secondary Rex contact, supervision schedule, unlock on Rex and the secondary
            // resettable function are never changed below, so they are always visible.
            IsPrimaryResettableRexFunctionVisible = true;
            IsSecondaryRexContactVisible = true;
            IsSecondaryRexSupervisionScheduleVisible = true;
            IsSecondaryRexMessageScheduleVisible = true;
            IsSecondaryUnlockOnRexVisible = true;
            IsSecondaryResettableRexFunctionVisible = true;
            IsRelockOnRexVisible = true;

            if (!doorModel.KtType.HasValue)
            {
                return;
            }
        
            // A door with no KtType, the first group and any unlisted type keep all seven visible.
            // Example: a Reader2 or Reader1 hides only the secondary Rex message schedule, and a
            // WeighStation hides only the primary resettable function.
            switch (doorModel.KtType.Value)
            {
                case KTTypes.ModuleAddressing:
                case KTTypes.ModuleTriggerOut:
                case KTTypes.Gateway2:
                case KTTypes.ModuleDigitalOutput:
                    break;
                case KTTypes.NewGateway2:
                    if (isExternal)
                    {
                        IsRelockOnRexVisible = false;
                    }

                    break;
                case KTTypes.Reader2:
                    IsSecondaryRexMessageScheduleVisible = false;
                    break;
                case KTTypes.WeighStation:
                    IsPrimaryResettableRexFunctionVisible = false;
                    break;
                case KTTypes.Reader1:
                case KTTypes.RosslareReader2:
                    IsSecondaryRexMessageScheduleVisible = false;
                    break;
                case KTTypes.EvacUnit:
                    if (isExternal)
                    {
                        IsRelockOnRexVisible = false;
                    }

                    break;
            }
        }

        public bool IsPrimaryResettableRexFunctionVisible { get; set; }
        public bool IsSecondaryRexContactVisible { get; set; }
        public bool IsSecondaryRexSupervisionScheduleVisible { get; set; }
        public bool IsSecondaryRexMessageScheduleVisible { get; set; }
        public bool IsSecondaryUnlockOnRexVisible { get; set; }
        public bool IsSecondaryResettableRexFunctionVisible { get; set; }
        public bool IsRelockOnRexVisible { get; set; }
    }
}
