namespace Renvenor.Entrapass.SmartService
{
    using System.Reactive.Linq;
	using Unity;
	using Unity.Injection;
	using Unity.Lifetime;
	using Client.Services;
    using ApplicationFramework.Web;
	using Client.Web.Services;
	using Services;

    //-----------------------------------------------------------------------------
    // Class: Module
    //
    /// <summary>
    /// Configure dependencies on behalf of the module.
    /// </summary>
    //-----------------------------------------------------------------------------
    public class Module
    {
        //-----------------------------------------------------------------------------
        // Method: Init
        //
        /// <summary>
        /// Allows the module to register its dependencies in the global service
        /// container.
        /// </summary>
        ///
        /// <param name="container">
        /// The global service container in which the module's services are registered
        /// as singletons.
        /// </param>
        //-----------------------------------------------------------------------------
        public static void Init(UnityContainer container)
        {
            // Each service is one shared instance for the container's life, so it must tolerate
            // use from several callers at once.
            container.RegisterType<IOperatorRestService, OperatorRestService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILoginRestService, LoginRestService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILdapRestService, LdapRestService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISystemInfoRestService, SystemInfoRestService>(new ContainerControlledLifetimeManager());
            // Registering the same interface again replaces this mapping, so a later module can
            // override these.
            container.RegisterType<IEventsRestService, EventsRestService>(new ContainerControlledLifetimeManager());

        }
    }
}
