using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The access levels of one door (the door view of the access levels), over the DTO sent to the
    /// server.
    /// </summary>
    public class DoorAccessLevelInfo
    {
        private readonly DoorAccessLevelDTO dto;

        public DoorAccessLevelInfo(DoorAccessLevelDTO dto)
        {
            this.dto = dto;
            AccessLevelItems = (dto.AccessLevelItems ?? new DoorAccessLevelItemDTO[0]).Select(i => new DoorAccessLevelItemInfo(i)).ToList();
        }

        public int DoorId
        {
            get { return string.IsNullOrEmpty(dto.DoorId) ? 0 : int.Parse(dto.DoorId); }
            set { dto.DoorId = value.ToString(); }
        }

        public List<DoorAccessLevelItemInfo> AccessLevelItems { get; private set; }
    }
}
