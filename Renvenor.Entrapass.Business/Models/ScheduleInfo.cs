using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A schedule as the schedule window edits it, over the DTO sent to the server.
    /// </summary>
    public class ScheduleInfo
    {
        public ScheduleInfo(ScheduleDTO dto)
        {
            DTO = dto;
        }

        public ScheduleDTO DTO { get; private set; }

        /// <summary>
        /// 0 for a schedule not stored yet.
        /// </summary>
        public int Id
        {
            get { return string.IsNullOrEmpty(DTO.ID) ? 0 : int.Parse(DTO.ID); }
            set { DTO.ID = value.ToString(); }
        }

        public string GatewaySiteId
        {
            get { return DTO.SiteID; }
            set { DTO.SiteID = value; }
        }

        public string Description1
        {
            get { return DTO.Description1; }
            set { DTO.Description1 = value; }
        }

        /// <summary>
        /// The schedule's first name (Description1), by which the lists sort it.
        /// </summary>
        public string PrimaryName
        {
            get { return DTO.Description1; }
        }

        public string Description2
        {
            get { return DTO.Description2; }
            set { DTO.Description2 = value; }
        }

        public bool Extended
        {
            get { return DTO.Extended; }
            set { DTO.Extended = value; }
        }

        /// <summary>
        /// The intervals over the DTO's: setting them sets the DTO's.
        /// </summary>
        public IEnumerable<ScheduleIntervalInfo> IntervalsInfos
        {
            get { return (DTO.Intervals ?? new ScheduleIntervalDTO[0]).Select(i => new ScheduleIntervalInfo(i)).ToList(); }
            set { DTO.Intervals = value.Select(i => i.DTO).ToArray(); }
        }
    }
}
