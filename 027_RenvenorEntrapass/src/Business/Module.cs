/*
 * Registers the business-layer services and a shared entity mapper service in a Unity container at
 * startup. Every service uses a ContainerControlledLifetimeManager, so each interface resolves to
 * one shared instance for the life of the container. The events watcher is built through a factory
 * instead of by type, because its polling interval comes from a function supplied by the caller
 * rather than from a constructor dependency.
 */
using ApplicationFramework.EntityMapping;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.EntityMapping;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Rest;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Client.Web.Services;
using OperatorInfo = Renvenor.Entrapass.Entities.OperatorInfo;
using System;

namespace Renvenor.Entrapass.Business
{
    public class Module
    {
        /// <summary>
        /// eventsPullingIntervalInSeconds is not called during Init. It runs inside the factory
        /// when the watcher is first resolved, receiving the container passed to Init. It can
        /// therefore read values registered after Init returns.
        /// </summary>
        public static void Init(UnityContainer container, Func<UnityContainer, int> eventsPullingIntervalInSeconds)
        {
            RegisterEntityMaps(container);

            // The factory resolves IEventsRestService at first resolve time. That service must be
            // registered in the container by then, or creating the watcher fails.
            container.RegisterType<IEventsWatcher>(new ContainerControlledLifetimeManager(),
                new InjectionFactory(c => new EventsWatcher(c.Resolve<IEventsRestService>(), eventsPullingIntervalInSeconds(container))));
            container.RegisterType<ILoginService, LoginService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILdapService, LdapService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IOperatorService, OperatorService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISystemInfoService, SystemInfoService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILogAndEventService, LogAndEventService>(new ContainerControlledLifetimeManager());

            container.RegisterType<IIdentityContext<Entities.Operator>, OperatorIdentityContext>(
                new ContainerControlledLifetimeManager());
            container.RegisterType<IAuthenticationService<Entities.Operator>, AuthenticationService>(
                new ContainerControlledLifetimeManager());
        }

        private static void RegisterEntityMaps(UnityContainer container)
        {
            // A single mapper service is filled with all eleven maps and registered as an
            // instance. Every resolve of IEntityMapperService returns this same object, with these
            // maps already added.
            var mapService = new EntityMapperService();
            mapService.RegisterMap(new OperatorMapper());
            mapService.RegisterMap(new OperatorInfoMapper());
            mapService.RegisterMap(new LdapConfigurationMapper());
            mapService.RegisterMap(new EntrapassExceptionMapper());
            mapService.RegisterMap(new RestExceptionMapper());
            mapService.RegisterMap(new ServiceInfoMapper());
            mapService.RegisterMap(new SmartlinkEventMapper());
            mapService.RegisterMap(new LdapAsyncCommandInfoMapper());
            mapService.RegisterMap(new AccountSettingsMapper());
            mapService.RegisterMap(new SmartlinkLogAndEventMapper());
            mapService.RegisterMap(new LdapInformationMapper());
            container.RegisterInstance<IEntityMapperService>(mapService);
        }
    }
}
