using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door of an access level over the DTO sent to the server, with the door, schedule and floor
    /// group that its ids name (looked up by the screens).
    /// </summary>
    public class AccessLevelItemInfo
    {
        private ScheduleInfo scheduleInfo;
        private LightComponentOfFloorGroupInfo floorGroup;

        public AccessLevelItemInfo(bool isGlobal)
            : this(new AccessLevelItemDTO(), isGlobal)
        {
        }

        public AccessLevelItemInfo(AccessLevelItemDTO dto, bool isGlobal)
        {
            DTO = dto;
            IsGlobal = isGlobal;
        }

        public AccessLevelItemDTO DTO { get; private set; }

        /// <summary>
        /// Whether the access level's site is global.
        /// </summary>
        public bool IsGlobal { get; private set; }

        public string Id
        {
            get { return DTO.ID; }
            set { DTO.ID = value; }
        }

        public string DoorID
        {
            get { return DTO.DoorID; }
            set { DTO.DoorID = value; }
        }

        public string ScheduleID
        {
            get { return DTO.ScheduleID; }
            set { DTO.ScheduleID = value; }
        }

        public string FloorGroupID
        {
            get { return DTO.FloorGroupID; }
            set { DTO.FloorGroupID = value; }
        }

        public bool AllowExtendedSchedule
        {
            get { return DTO.AllowExtendedSchedule; }
            set { DTO.AllowExtendedSchedule = value; }
        }

        public LightComponentDTO DoorInfo { get; set; }

        /// <summary>
        /// Setting it sets ScheduleID (null leaves it).
        /// </summary>
        public ScheduleInfo ScheduleInfo
        {
            get { return scheduleInfo; }
            set
            {
                scheduleInfo = value;
                if (value != null)
                {
                    ScheduleID = value.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Setting it sets FloorGroupID (null leaves it).
        /// </summary>
        public LightComponentOfFloorGroupInfo FloorGroup
        {
            get { return floorGroup; }
            set
            {
                floorGroup = value;
                if (value != null)
                {
                    FloorGroupID = value.ID;
                }
            }
        }
    }
}
