using System.Windows;
using Unity.ServiceLocation;

namespace Renvenor.Entrapass.Ldap.SystemTray.Extensions
{
    /// <summary>
    /// Access to the Unity service locator kept in application resources.
    /// </summary>
    public static class ApplicationExtensions
    {
        public static UnityServiceLocator ServiceLocator(this Application app)
        {
            // Returns null if the resource is missing or of another type.
            return app.Resources["ServiceLocator"] as UnityServiceLocator;
        }
    }
}
