using Unity;
using Renvenor.Entrapass.Ldap.SystemTray.Business.Notifications;

namespace Renvenor.Entrapass.Ldap.SystemTray.Business
{
    /// <summary>
    /// Used to initialize the level necessary for logic in this project. This is called once when the program
    /// starts and must be called before the root level(s) are called.
    /// </summary>
    public class Module
    {
        /// <summary>
        /// Initializes the component and adds associated types to the container.
        /// </summary>
        /// <param name="container">Container to add type to.</param>
        public static void Init( UnityContainer container )
        {
            // A single shared instance is registered, so every resolution of INotificationProvider
            // gets the same subjects, client and connection state.
            container.RegisterInstance( typeof( INotificationProvider ), new NotificationProvider() );
        }
    }
}
