using System;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A workspace an operator can be given (the server's operator filters).
    /// </summary>
    public class WorkspaceInfo
    {
        public WorkspaceInfo(LightComponentDTO dto)
        {
            Id = Convert.ToInt32(dto.ID);
            Description = dto.Description;
        }

        public int Id { get; set; }

        public string Description { get; set; }
    }
}
