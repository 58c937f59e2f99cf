/*
 * Builds the application's dependency injection container in one pass and publishes it through a
 * static property. A native-services callback registered earlier runs first, then the caller's
 * callback, then the default registrations. The default registrations use TryAdd, so any service
 * type that either callback has already registered keeps that registration. Every default is a
 * singleton, so each service resolves to a single shared instance for the life of the built
 * provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Renvenor.Entrapass.SmartService.Client;
using DinkToPdf;
using DinkToPdf.Contracts;
using Renvenor.Entrapass.Web.Business.Services;
using System;

namespace Renvenor.Entrapass.Web.Configuration
{
    public static class Config
    {
        /// <summary>
        /// Held only until the next ConfigureServices call, which consumes it.
        /// </summary>
        private static Action<IServiceCollection> nativeServices;

        /// <summary>
        /// Stays null until ConfigureServices runs, and each later call replaces it with a newly
        /// built provider.
        /// </summary>
        public static IServiceProvider Services { get; private set; }

        /// <summary>
        /// Must be called before ConfigureServices to take effect, and a later call overwrites any
        /// callback stored earlier.
        /// </summary>
        public static void ConfigureNativeServices(Action<IServiceCollection> configureServices)
        {
            nativeServices = configureServices;
        }

        public static IServiceProvider ConfigureServices(Action<IServiceCollection> configureServices = null)
        {
            var services = new ServiceCollection();

            nativeServices?.Invoke(services);
            // Cleared so that a second ConfigureServices call does not apply the native
            // registrations again.
            nativeServices = null;

            // Runs before the defaults so its registrations take precedence over them.
            configureServices?.Invoke(services);
            ConfigureDefaultServices(services);

            var provider = services.BuildServiceProvider();

            Services = provider;

            return provider;
        }

        private static void ConfigureDefaultServices(IServiceCollection services)
        {
            // The factory reads SmartServiceContext.Current on the first resolution, and that
            // instance is then cached for the container's lifetime.
            services.TryAddSingleton<ISmartServiceContext>((provider) => SmartServiceContext.Current);
            // Resolves through whichever ISmartServiceContext registration is in effect, so
            // replacing the context also changes the service.
            services.TryAddSingleton<ISmartService>((provider) => provider.GetService<ISmartServiceContext>().SmartService);

            services.TryAddSingleton<AccessLevelService>();

            services.TryAddSingleton<ActionSchedulerService>();

            services.TryAddSingleton<AppService>();

            services.TryAddSingleton<CardHolderService>();

            services.TryAddSingleton<CardHolderHidService>();

            services.TryAddSingleton<ComponentService>();

            services.TryAddSingleton<ComponentStateService>();

            services.TryAddSingleton<ConnectionService>();

            services.TryAddSingleton<ControllerService>();

            services.TryAddSingleton<DisplayVideoViewService>();

            services.TryAddSingleton<DoorService>();

            services.TryAddSingleton<ElevatorService>();

            services.TryAddSingleton<EmailNotificationService>();

            services.TryAddSingleton<EnrollmentService>();

            services.TryAddSingleton<EventService>();

            services.TryAddSingleton<ImportExportService>();

            services.TryAddSingleton<GatewayService>();

            services.TryAddSingleton<GroupService>();

            services.TryAddSingleton<HolidayService>();

            services.TryAddSingleton<InputService>();

            services.TryAddSingleton<MapService>();

            services.TryAddSingleton<OperatorService>();

            services.TryAddSingleton<PanelService>();

            services.TryAddSingleton<RelayService>();

            services.TryAddSingleton<ScheduleService>();

            services.TryAddSingleton<ServerService>();

            services.TryAddSingleton<SiteService>();

            // All PDF conversions share this one converter instance.
            services.TryAddSingleton<IConverter>(provider => new SynchronizedConverter(new PdfTools()));

            services.TryAddSingleton<SystemService>();

            services.TryAddSingleton<TaskService>();

            services.TryAddSingleton<TenantService>();

            services.TryAddSingleton<TimeZoneService>();

            services.TryAddSingleton<ScheduleService>();

            services.TryAddSingleton<UserSpaceRepository>();

            services.TryAddSingleton<VideoService>();

            services.TryAddSingleton<ReportService>();

            services.TryAddSingleton<EventService>();

            services.TryAddSingleton<WebPopUpAlarmService>();
        }
    }
}
