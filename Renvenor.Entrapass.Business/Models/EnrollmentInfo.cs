using System.Collections.Generic;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A controller that asked to be enrolled (not assigned to a connection yet), named by its MAC
    /// address.
    /// </summary>
    public class EnrollmentInfo
    {
        public EnrollmentInfo(EnrollmentDTO dto)
        {
            MacAddress = dto.MACAddress;
            Status = dto.Status ?? new string[0];
        }

        public string MacAddress { get; private set; }

        /// <summary>
        /// The controller's full status, one line each.
        /// </summary>
        public IEnumerable<string> Status { get; private set; }
    }
}
