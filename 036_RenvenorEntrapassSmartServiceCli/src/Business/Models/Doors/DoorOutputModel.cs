/*
 * Holds one door output's Id, Description and OutputType, and each property reads and writes its
 * value through ModelBase's GetProperty and SetProperty rather than a field of its own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorOutputModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public DoorOutputType OutputType
        {
            get => GetProperty<DoorOutputType>();
            set => SetProperty(value);
        }
    }
}
