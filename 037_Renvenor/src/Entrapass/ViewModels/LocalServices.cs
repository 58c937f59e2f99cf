/*
 * Offers one access point for shared application services. Each property looks up its service
 * again on every read, from the DataStorageRepository or ServiceProvider singletons, and caches
 * nothing. As a result, a value reflects whatever is registered at the moment it is read, and the
 * class itself holds no state.
 */
using Indeed.DataStorage;
using Indeed.Navigation;
using Indeed.Services;
using Indeed.Services.Messenging;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels
{
    public class LocalServices
    {
        /// <summary>
        /// The two storage properties differ only in the DataStorageType key they pass.
        /// </summary>
        public IDataStorage PermanentStorage { get { return DataStorageRepository.Instance.Resolve(DataStorageType.Permanent); } }
        public IDataStorage TemporaryStorage { get { return DataStorageRepository.Instance.Resolve(DataStorageType.Temporary); } }

        public IMessengingService MessengingService { get { return ServiceProvider.Instance.Resolve<IMessengingService>(); } }
        public INavigationService NavigationService { get { return ServiceProvider.Instance.Resolve<INavigationService>(); } }
        /// <summary>
        /// Resolves the registration named "TopFrame", so it can return a different navigation
        /// service from the default one above.
        /// </summary>
        public INavigationService TopNavigationService { get { return ServiceProvider.Instance.ResolveNamed<INavigationService>("TopFrame"); } }

		public ResourceService ResourceService { get { return ServiceProvider.Instance.Resolve<ResourceService>(); } }

        public IWindowService<WindowType> WindowService { get { return ServiceProvider.Instance.Resolve<IWindowService<WindowType>>(); } }
        /// <summary>
        /// Both window services use the same WindowType enum but are resolved under separate
        /// interfaces.
        /// </summary>
        public IRadWindowService<WindowType> RadWindowService { get { return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>(); } }

        public ILoginService LoginService { get { return ServiceProvider.Instance.Resolve<ILoginService>(); } }
        public IChangePasswordService ChangePasswordService { get { return ServiceProvider.Instance.Resolve<IChangePasswordService>(); } }

        public IDockViewService DockViewService { get { return ServiceProvider.Instance.Resolve<IDockViewService>(); } }


        public IOperatorSpacesService OperatorSpacesService { get { return ServiceProvider.Instance.Resolve<IOperatorSpacesService>(); } }
        public ILogoutService LogoutService { get { return ServiceProvider.Instance.Resolve<ILogoutService>(); } }

        public IOperatorService OperatorService { get { return ServiceProvider.Instance.Resolve<IOperatorService>(); } }

        public IServerService ServerService { get { return ServiceProvider.Instance.Resolve<IServerService>(); } }

        public IAccessLevelService AccessLevelService { get { return ServiceProvider.Instance.Resolve<IAccessLevelService>(); } }

        public IScheduleService ScheduleService { get { return ServiceProvider.Instance.Resolve<IScheduleService>(); } }
        public IHolidayService HolidayService { get { return ServiceProvider.Instance.Resolve<IHolidayService>(); } }
        public IPictureService PictureService { get { return ServiceProvider.Instance.Resolve<IPictureService>(); } }
    }
}
