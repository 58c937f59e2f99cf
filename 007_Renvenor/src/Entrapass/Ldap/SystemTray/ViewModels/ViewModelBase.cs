/*
 * Gives the system-tray view models their own base type over the shared business ViewModelBase.
 */
using Renvenor.Entrapass.Ldap.Business;

namespace Renvenor.Entrapass.Ldap.SystemTray.ViewModels
{
    public abstract class ViewModelBase : Ldap.Business.ViewModelBase
    {
    }
}
