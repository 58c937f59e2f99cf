using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A holiday as the holiday list shows it: its id and description.
    /// </summary>
    public class HolidayDataRowInfo
    {
        public HolidayDataRowInfo(LightComponentDTO dto)
        {
            Id = dto.ID;
            Description = dto.Description;
        }

        public string Id { get; private set; }

        public string Description { get; private set; }
    }
}
