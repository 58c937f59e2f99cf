/*
 * Registers a single LoginMessagingService as the IContext named "LoginMessagingService". The
 * factory returns that one instance on every resolve.
 */
using Indeed.Services;
using Funq;
using Renvenor.Entrapass.Framework.Interfaces;
using Renvenor.Entrapass.ViewModels.Login.Messaging;

namespace Renvenor.Entrapass.ViewModels
{
    public class Module
    {
        public static void Initialize()
        {
            var logginMessaging = new LoginMessagingService();
			ServiceProvider.Instance.RegisterNamed<IContext>("LoginMessagingService", l => logginMessaging);
        }
    }
}
