/*
 * Outcome of a subscription attempt. AlreadySubscribed is declared first, so it is the default
 * value.
 */
namespace Renvenor.Sollevio.Ldap.Communication
{
    public enum SubscriptionResult
    {
        AlreadySubscribed,
        Success,
        Rejected
    }
}
