/*
 * Wraps a TenantGroupDTO for the tenant screen and exposes five of its values read-only. Each
 * property reads the held DTO on every access instead of keeping its own copy of the value.
 */
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A tenant group as the tenant screen lists it, over the server's tenant group.
    /// </summary>
    public class TenantGroupInfo
    {
        public TenantGroupInfo(TenantGroupDTO dto)
        {
            DTO = dto;
        }

        /// <summary>
        /// The private setter means only the constructor sets the wrapped DTO, and no member here
        /// replaces it.
        /// </summary>
        public TenantGroupDTO DTO { get; private set; }

        public string Id
        {
            get { return DTO.ID; }
        }

        public string Description
        {
            // The description shown is the DTO's PrimaryName; there is no separate description
            // field.
            get { return DTO.PrimaryName; }
        }

        public int TenantCodeLength
        {
            get { return DTO.TenantCodeLength; }
        }

        public int TenantPinLength
        {
            get { return DTO.TenantPinLength; }
        }

        public int TenantDefaultSchedule
        {
            get { return DTO.TenantDefaultSchedule; }
        }
    }
}
