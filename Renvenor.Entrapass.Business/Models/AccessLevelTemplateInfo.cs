using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A door that a new access level of a site gets, and whether it takes extended schedules.
    /// </summary>
    public class AccessLevelTemplateInfo
    {
        public AccessLevelTemplateInfo(AccessLevelTemplateDTO dto)
        {
            DoorId = dto.DoorID;
            IsExtendedSchedule = dto.ExtendedSchedule;
        }

        public string DoorId { get; private set; }

        public bool IsExtendedSchedule { get; private set; }
    }
}
