/*
 * Exposes a HolidayDTO through properties that read and write straight into it, so the window's
 * edits land in the same object that DTO returns for sending. No copy is made, so anyone else
 * holding that DTO sees every change. Id has no setter because it is only read from the DTO.
 */
using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A holiday as the holiday window edits it, over the DTO sent to the server.
    /// </summary>
    public class HolidayInfo
    {
        public HolidayInfo(HolidayDTO dto)
        {
            DTO = dto;
        }

        public HolidayDTO DTO { get; private set; }

        public string Id
        {
            get { return DTO.ID; }
        }

        public string Description1
        {
            get { return DTO.Description1; }
            set { DTO.Description1 = value; }
        }

        public string Description2
        {
            get { return DTO.Description2; }
            set { DTO.Description2 = value; }
        }

        public DateTime? HolidayDate
        {
            get { return DTO.HolidayDate; }
            set { DTO.HolidayDate = value; }
        }

        public int HolidayType
        {
            get { return DTO.HolidayType; }
            set { DTO.HolidayType = value; }
        }

        public bool EveryYear
        {
            get { return DTO.EveryYear; }
            set { DTO.EveryYear = value; }
        }
    }
}
