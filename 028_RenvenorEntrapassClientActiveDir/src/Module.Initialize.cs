/*
 * Registers the query client with a Unity container; the container-controlled lifetime makes each
 * resolve of IActiveDirectoryQueryClient in that container return one shared
 * ActiveDirectoryQueryClient.
 */
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Renvenor.Entrapass.Client.ActiveDirectory.Clients;
using Renvenor.Entrapass.Client.ActiveDirectory.Interfaces;

namespace Renvenor.Entrapass.Client.ActiveDirectory
{
    public class Module
    {
        public static void Init(UnityContainer container)
        {
            container.RegisterType<IActiveDirectoryQueryClient, ActiveDirectoryQueryClient>(new ContainerControlledLifetimeManager());
        }
    }
}
