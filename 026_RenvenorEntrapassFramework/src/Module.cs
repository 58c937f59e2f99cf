using Indeed.Services;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;

namespace Renvenor.Entrapass.Framework
{
    /// <summary>
    /// Registers the framework services in the application's service provider.
    /// </summary>
    public static class Module
    {
        public static void Initialize()
        {
            ServiceProvider.Instance.Register(new ResourceService());
        }

        /// <summary>
        /// Both window services are keyed by the application's own window enumeration.
        /// </summary>
        public static void InitializeWindowService<TWindow>()
        {
            ServiceProvider.Instance.Register<IWindowService<TWindow>>(new WindowService<TWindow>());
            ServiceProvider.Instance.Register<IRadWindowService<TWindow>>(new RadWindowService<TWindow>());
        }
    }
}
