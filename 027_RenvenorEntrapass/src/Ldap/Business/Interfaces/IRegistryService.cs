/*
 * Contract resolving a log folder path for a given system type.
 */
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    public interface IRegistryService
    {
        string GetLogFolderPath(SystemType systemType);
    }
}
