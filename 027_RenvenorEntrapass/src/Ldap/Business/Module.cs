/*
 * Registers the LDAP business services in a Unity container, each with a
 * ContainerControlledLifetimeManager, so every resolve of an interface returns the same instance
 * for the life of the container. Init must run before any of these interfaces is resolved. The two
 * path callbacks are handled differently: the REST API config path is read once, immediately,
 * while the sync history file path is requested only when the status service is first built.
 */
using ApplicationFramework;
using ApplicationFramework.Services;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.Business.Services;
using Renvenor.Entrapass.Ldap.Business.Services.Workers;
using System;
using Renvenor.Entrapass.Ldap.Business.Interfaces;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using Renvenor.Entrapass.Ldap.Business.Notifications;
using Renvenor.Entrapass.Business.Services;

namespace Renvenor.Entrapass.Ldap.Business
{
    public class Module
    {
        public static void Init(UnityContainer container,
                                Func<IUnityContainer, string> restApiConfigPath,
                                Func<IUnityContainer, string> ldapSyncDateHistoryFile)
        {
            var apiPath = restApiConfigPath(container);

            // The factory runs on first resolve, so ldapSyncDateHistoryFile receives the container
            // as it is at that moment, and ISerializer must be resolvable by then.
            container.RegisterType<IStateService<LdapLastSyncInfo[]>>(
                new ContainerControlledLifetimeManager(),
                new InjectionFactory(c => new LdapPersistentSyncStatusService(c.Resolve<ISerializer>(), ldapSyncDateHistoryFile(c)))
            );

            container.RegisterType<IInMemoryLdapSyncHistoryService, InMemoryLdapSyncHistoryService>(
                new ContainerControlledLifetimeManager()
            );

            container.RegisterType<IPersistentLdapSyncHistoryService, PersistentLdapSyncHistoryService>(
                new ContainerControlledLifetimeManager()
            );

            // Resolves ILdapSynchronizer instead of building a new object, so notification
            // subscribers observe the same singleton synchronizer the rest of the module uses;
            // that synchronizer therefore has to implement
            // INotificationProvider<SynchronizationStateSummary>.
            container.RegisterType<INotificationProvider<SynchronizationStateSummary>>(
                new ContainerControlledLifetimeManager(),
                new InjectionFactory(c => c.Resolve<ILdapSynchronizer>())
            );

            // InjectionConstructor picks the constructor that takes a single string and passes it
            // the path computed at the top of Init.
            container.RegisterType<ICredentialsProvider<SmartServiceCredentialInfo>, SmartServiceCredentialsService>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(apiPath)
            );

            container.RegisterType<IAuthenticationService<EntrapassLdapIdentity>, PersistentLdapAuthenticationService>(
                new ContainerControlledLifetimeManager());


            container.RegisterType<ILdapEventsService, LdapEventsService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapConfigurationService, LdapConfigurationService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapCommandsService, LdapCommandsService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapSynchronizationService, LdapSynchronizationService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapSynchronizationTimerWorkerFactoryService, LdapSynchronizationTimerWorkerFactoryService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapSynchronizer, LdapSynchronizer>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ILdapSynchronizeWorkerFactoryService, LdapSynchronizeWorkerFactoryService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<IRegistryService, RegistryService>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<IFileLoggingConfigurationService, FileLoggingConfigurationService>(
                new ContainerControlledLifetimeManager());
        }
    }
}
