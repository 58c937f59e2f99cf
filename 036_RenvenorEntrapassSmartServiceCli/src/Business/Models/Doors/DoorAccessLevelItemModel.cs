/*
 * Ties a door entry to an access level by AccessLevelId, with a description; ScheduleId and
 * FloorGroupId are int? and may be null, while Id and AccessLevelId are required ints.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorAccessLevelItemModel : ModelBase
    {
        public int Id { get => GetProperty<int>(); set => SetProperty(value); }

        public int AccessLevelId { get => GetProperty<int>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public int? ScheduleId { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? FloorGroupId { get => GetProperty<int?>(); set => SetProperty(value); }
    }
}
