namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// What every expansion module of a controller has: its serial number, its type (ModuleType) and
    /// the door it serves, held through the base class's GetProperty/SetProperty store.
    /// </summary>
    public abstract class ModuleBaseModel : DataComponentModel
    {
        public string ModuleSerialNumber
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public int? ModuleType { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }

        public int? ModuleAssociatedDoorId { get { return GetProperty<int?>(); }
            set { SetProperty(value); }
        }
    }
}
