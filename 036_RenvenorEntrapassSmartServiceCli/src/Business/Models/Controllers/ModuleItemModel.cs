using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// An expansion module's settings, held through the base class's GetProperty/SetProperty store.
    /// Equals compares modules field by field.
    /// </summary>
    public class ModuleItemModel : ModuleBaseModel
    {
        public int? ModuleClass { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }
        public int? ModuleReaderTemplateId { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }
        public int? ModuleTerminal1Usage { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }
        public int? ModuleTerminal2Usage { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ModuleItemModel mObject = obj as ModuleItemModel;
            // The cast to object makes this a plain reference null check, so no == operator
            // overload on the type is used.
            if ((System.Object)mObject == null)
            {
                return false;
            }

            // Only these seven properties count toward equality; any state inherited from
            // DataComponentModel is ignored. Two nulls in the same nullable field match, but null
            // and a value do not. The serial number comparison is ordinal and case-sensitive.
            return
                (this.ModuleSerialNumber == mObject.ModuleSerialNumber) &&
                (this.ModuleClass == mObject.ModuleClass) &&
                (this.ModuleType == mObject.ModuleType) &&
                (this.ModuleAssociatedDoorId == mObject.ModuleAssociatedDoorId) &&
                (this.ModuleReaderTemplateId == mObject.ModuleReaderTemplateId) && 
                (this.ModuleTerminal1Usage == mObject.ModuleTerminal1Usage) &&
                (this.ModuleTerminal2Usage == mObject.ModuleTerminal2Usage);
        }
    }
}
