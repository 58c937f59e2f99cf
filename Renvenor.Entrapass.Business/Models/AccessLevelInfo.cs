using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An access level as its window edits it, over the DTO sent to the server: its names, the
    /// schedule and floor group of all doors when it is valid on all, and its doors (items).
    /// </summary>
    public class AccessLevelInfo
    {
        private readonly AccessLevelDTO dto;
        private AccessLevelDTO original;
        private List<AccessLevelItemInfo> originalItems;

        public AccessLevelInfo(bool isGlobal)
            : this(new AccessLevelDTO(), isGlobal)
        {
        }

        public AccessLevelInfo(AccessLevelDTO dto, bool isGlobal)
        {
            this.dto = dto;
            IsGlobal = isGlobal;
            AccessLevelItems = (dto.AccessLevelItems ?? new AccessLevelItemDTO[0]).Select(i => new AccessLevelItemInfo(i, isGlobal)).ToList();
            KeepChanges();
        }

        /// <summary>
        /// The DTO with the items as they are now.
        /// </summary>
        public AccessLevelDTO DTO
        {
            get
            {
                dto.AccessLevelItems = AccessLevelItems.Select(i => i.DTO).ToArray();
                return dto;
            }
        }

        /// <summary>
        /// Whether the access level's site is global.
        /// </summary>
        public bool IsGlobal { get; private set; }

        public string Id
        {
            get { return dto.ID; }
            set { dto.ID = value; }
        }

        /// <summary>
        /// The name the access level lists give it.
        /// </summary>
        public string Name { get; set; }

        public string GatewaySiteId
        {
            get { return dto.GatewaySiteID; }
            set { dto.GatewaySiteID = value; }
        }

        public string PrimaryName
        {
            get { return dto.PrimaryName; }
            set { dto.PrimaryName = value; }
        }

        public string SecondaryName
        {
            get { return dto.SecondaryName; }
            set { dto.SecondaryName = value; }
        }

        /// <summary>
        /// Valid on all doors of the site, with AllSchedule and AllFloorGroup.
        /// </summary>
        public bool AllValid
        {
            get { return dto.AllValid; }
            set { dto.AllValid = value; }
        }

        public string AllSchedule
        {
            get { return dto.AllSchedule; }
            set { dto.AllSchedule = value; }
        }

        public string AllFloorGroup
        {
            get { return dto.AllFloorGroup; }
            set { dto.AllFloorGroup = value; }
        }

        public List<AccessLevelItemInfo> AccessLevelItems { get; private set; }

        /// <summary>
        /// Puts back the values and items kept last (as made, or as RollBackChanges left them); the
        /// items keep their door, schedule and floor group lookups.
        /// </summary>
        public void RollBackChanges()
        {
            var kept = original.DeepCopy();
            dto.GatewaySiteID = kept.GatewaySiteID;
            dto.PrimaryName = kept.PrimaryName;
            dto.SecondaryName = kept.SecondaryName;
            dto.AllValid = kept.AllValid;
            dto.AllSchedule = kept.AllSchedule;
            dto.AllFloorGroup = kept.AllFloorGroup;
            AccessLevelItems = originalItems.ToList();
            for (var i = 0; i < AccessLevelItems.Count; i++)
            {
                var item = kept.AccessLevelItems[i];
                AccessLevelItems[i].Id = item.ID;
                AccessLevelItems[i].DoorID = item.DoorID;
                AccessLevelItems[i].ScheduleID = item.ScheduleID;
                AccessLevelItems[i].FloorGroupID = item.FloorGroupID;
                AccessLevelItems[i].AllowExtendedSchedule = item.AllowExtendedSchedule;
            }

            KeepChanges();
        }

        private void KeepChanges()
        {
            original = DTO.DeepCopy();
            originalItems = AccessLevelItems.ToList();
        }
    }
}
