using System;
using ApplicationFramework;

namespace Renvenor.Entrapass.Ldap.Business.Interfaces
{
    /// <summary>
    /// Runs the synchronisations that the server's asynchronous commands ask for.
    /// </summary>
    public interface ILdapCommandsService : IInitializable, IDisposable
    {
    }
}
