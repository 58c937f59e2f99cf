namespace Renvenor.Entrapass.Ldap.Interop
{
    /// <summary>
    /// Base of the callback contracts that the service keeps one channel of per subscribed client.
    /// </summary>
    public interface ICallback
    {
    }
}
