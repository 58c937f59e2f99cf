/*
 * Template row for an access level door entry, with optional extended schedule and elevator cab
 * flags.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class AccessLevelTemplateModel : ModelBase
    {
        /// <summary>
        /// DoorId is a string here, whereas AccessLevelItemModel holds DoorId as int?.
        /// </summary>
        public string DoorId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? ExtendedSchedule
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ElevatorCab
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }
    }
}
