/*
 * Extends the module base model with a class, a reader template id and two terminal usage values,
 * all nullable. It also defines value equality over these and several inherited module fields.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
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

        /// <summary>
        /// Two modules are equal only when serial number, class, type, associated door, reader
        /// template and both terminal usages all match. Any other field is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // as gives null for an object of another type, so comparing with a non-module returns
            // false.
            ModuleItemModel other = obj as ModuleItemModel;
            // Casting to object makes == a reference null check rather than any overloaded
            // operator.
            if ((System.Object)other == null)
            {
                return false;
            }

            return
                (this.ModuleSerialNumber == other.ModuleSerialNumber) &&
                (this.ModuleClass == other.ModuleClass) &&
                (this.ModuleType == other.ModuleType) &&
                (this.ModuleAssociatedDoorId == other.ModuleAssociatedDoorId) &&
                (this.ModuleReaderTemplateId == other.ModuleReaderTemplateId) && 
                (this.ModuleTerminal1Usage == other.ModuleTerminal1Usage) &&
                (this.ModuleTerminal2Usage == other.ModuleTerminal2Usage);
        }
    }
}
