namespace Renvenor.Entrapass.Ldap.Communication.Client
{
    /// <summary>
    /// Base callback receiver that ignores notifications; subclasses override NotifyCallback to act
    /// on them.
    /// </summary>
    public class LdapCallbackService : ILdapCallbackService
    {
        public virtual void NotifyCallback(Notification notification)
        {
        }
    }
}
