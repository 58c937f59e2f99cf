/*
 * Categories that tag framework log entries; None is the zero-valued default.
 */
namespace ApplicationFramework.Entity
{
    public enum ApplicationFrameworkLogCategory
    {
        None,
        ApplicationError,
        BackgroundMessageError,
        ErrorHandling,
        ActiveDirectory,
        LdapSynchronization,
        LdapSynchronizer
    }
}
