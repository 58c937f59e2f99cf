/*
 * Wraps one door's access level item DTO for a screen. The three ids are read live from the DTO
 * and have no setters. The name, the schedule and floor group choice lists and the two selections
 * live in fields that are set through Bindable's SetValue. Choosing a schedule or floor group
 * first writes its id into the DTO, so the DTO sent to the server follows the selection.
 */
using System.Collections.Generic;
using Indeed;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An access level of a door, with the schedule and floor group it gives there and the ones
    /// that can be chosen.
    /// </summary>
    public class DoorAccessLevelItemInfo : Bindable
    {
        private string accessLevelName;
        /// <summary>
        /// Nothing checks the selections against these lists; a schedule or floor group outside
        /// them is still written to the DTO.
        /// </summary>
        private IEnumerable<ScheduleInfo> possibleSchedules;
        private ScheduleInfo scheduleInfo;
        private IEnumerable<LightComponentOfFloorGroupInfo> possibleFloorGroups;
        private LightComponentOfFloorGroupInfo floorGroupInfo;

        public DoorAccessLevelItemInfo(DoorAccessLevelItemDTO dto)
        {
            // The DTO is kept by reference, so the caller that owns it sees the ids these
            // selections write.
            DTO = dto;
        }

        public DoorAccessLevelItemDTO DTO { get; private set; }

        public string AccessLevelID
        {
            get { return DTO.AccessLevelID; }
        }

        public string ScheduleID
        {
            get { return DTO.ScheduleID; }
        }

        public string FloorGroupID
        {
            get { return DTO.FloorGroupID; }
        }

        public string AccessLevelName
        {
            get { return accessLevelName; }
            set { SetValue(ref accessLevelName, value, () => AccessLevelName); }
        }

        public IEnumerable<ScheduleInfo> PossibleSchedules
        {
            get { return possibleSchedules; }
            set { SetValue(ref possibleSchedules, value, () => PossibleSchedules); }
        }

        /// <summary>
        /// Setting it sets the schedule id sent (null leaves it).
        /// </summary>
        public ScheduleInfo ScheduleInfo
        {
            get { return scheduleInfo; }
            set
            {
                if (value != null)
                {
                    // The invariant culture keeps the id text independent of the user's locale.
                    DTO.ScheduleID = value.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                // After a null selection the field is null while ScheduleID still holds the
                // previous id.
                SetValue(ref scheduleInfo, value, () => ScheduleInfo);
            }
        }

        public IEnumerable<LightComponentOfFloorGroupInfo> PossibleFloorGroups
        {
            get { return possibleFloorGroups; }
            set { SetValue(ref possibleFloorGroups, value, () => PossibleFloorGroups); }
        }

        /// <summary>
        /// Setting it sets the floor group id sent (null leaves it).
        /// </summary>
        public LightComponentOfFloorGroupInfo FloorGroupInfo
        {
            get { return floorGroupInfo; }
            set
            {
                if (value != null)
                {
                    // The floor group id is copied as is, with no formatting.
                    DTO.FloorGroupID = value.ID;
                }

                SetValue(ref floorGroupInfo, value, () => FloorGroupInfo);
            }
        }
    }
}
