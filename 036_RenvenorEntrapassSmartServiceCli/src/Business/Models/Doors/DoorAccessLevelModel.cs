using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// The access levels that give access through one door, one item per access level.
    /// </summary>
    public class DoorAccessLevelModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public int AccessLevelCount { get => GetProperty<int>(); set => SetProperty(value); }

        public bool? ElevatorCab { get => GetProperty<bool?>(); set => SetProperty(value); }

        public IList<DoorAccessLevelItemModel> DoorAccessLevelItems { get => GetProperty<IList<DoorAccessLevelItemModel>>(); set => SetProperty(value); }
    }
}
