/*
 * One card's access to a door under a schedule, with a prevent flag and the last access event,
 * whose door is held separately from DoorId.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardDoorAccessModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// State uses StateType, the same type as CardAccessLevelModel.State.
        /// </summary>
        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Ids here are strings, not ints, including DoorId, ScheduleId and SiteId.
        /// </summary>
        public string DoorId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ScheduleId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Prevent is nullable, so null is distinct from false.
        /// </summary>
        public bool? Prevent
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string SiteId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// LastAccessDateTime is kept as a string, not a DateTime, so no date parsing happens in
        /// this model.
        /// </summary>
        public string LastAccessDateTime
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LastAccessEvent
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LastAccessEventDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// LastAccessDoorId can differ from DoorId, because nothing here ties the last access to
        /// this row's door.
        /// </summary>
        public string LastAccessDoorId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LastAccessDoorDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
