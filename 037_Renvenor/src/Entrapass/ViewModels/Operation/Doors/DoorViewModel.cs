using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Doors
{
    /// <summary>
    /// A row of the doors page: the door and its last read state.
    /// </summary>
    public class DoorViewModel : ViewModelBase
    {
        public DoorViewModel(LightComponentOfDoorInfo doorInfo)
        {
            DoorInfo = doorInfo;
        }

        public LightComponentOfDoorInfo DoorInfo { get; private set; }

        public ComponentStateInfo State
        {
            get { return GetValue(() => State); }
            set { SetValue(() => State, value); }
        }
    }
}
