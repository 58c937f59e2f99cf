using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A security level an operator can be given (the server's operator configurations).
    /// </summary>
    public class SecurityLevelInfo
    {
        public SecurityLevelInfo(LightComponentDTO dto)
        {
            Id = Convert.ToInt32(dto.ID);
            Description = dto.Description;
        }

        public int Id { get; set; }

        public string Description { get; set; }
    }
}
