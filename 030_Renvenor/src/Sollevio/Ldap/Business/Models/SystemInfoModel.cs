/*
 * Holds the detected SystemType together with the system and log base directory paths.
 */
namespace Renvenor.Entrapass.Ldap.Business.Models
{
    public class SystemInfoModel
    {
        public SystemType SystemType { get; set; }

        public string SystemBaseDirectory { get; set; }

        public string LogBaseDirectory { get; set; }
    }
}
