/*
 * Lists subscription outcomes; the last three names are aliases sharing the first three values.
 */
namespace Renvenor.Entrapass.Ldap.Interop
{
    public enum SubscriptionResult
    {
        AlreadySubscribed,
        Success,
        Rejected,
        AlreadyRegistered = AlreadySubscribed,
        Registered = Success,
        Subscribed = Success
    }
}
