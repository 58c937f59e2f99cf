/*
 * Represents one report row tying an access level to a schedule and a door, plus a source access
 * level. Each of these is a nullable id paired with a description string.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class DoorByAccessLevelModel : ModelBase
    {
        public int? AccessLevelId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AccessLevelDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// ScheduleId is nullable, so a row can name an access level and a door with no schedule
        /// attached.
        /// </summary>
        public int? ScheduleId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string ScheduleDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The source access level is held separately from AccessLevelId; nothing here ties the two
        /// ids together or requires them to differ.
        /// </summary>
        public int? AccessLevelSourceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AccessLevelSourceDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? DoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string DoorDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
