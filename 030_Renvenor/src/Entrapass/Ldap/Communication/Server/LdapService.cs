namespace Renvenor.Entrapass.Ldap.Communication.Server
{
    using System.ServiceModel;

    /// <summary>
    /// One service object handles every client, which lets HostController pass itself to
    /// ServiceHost.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LdapService : ServiceBase, ILdapService
    {
        public virtual void RequestSync()
        {
        }
    }
}
