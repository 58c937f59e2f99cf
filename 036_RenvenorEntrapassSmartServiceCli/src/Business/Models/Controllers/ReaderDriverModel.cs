
/*
 * Describes a reader driver by name, with nullable flags for whether it is the default and whether
 * it supports an exit door, stored through the ModelBase property helpers.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public class ReaderDriverModel: ModelBase
    {
        public string ReaderDriverName 
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value);}
        }
        public bool? Default
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value);}
        }
        public bool? ExitDoorSupported
        {
            get { return GetProperty<bool?>(); }
            set { SetProperty(value);}
        }
    }
}
