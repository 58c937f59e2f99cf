/*
 * Ranks a sync outcome from Succeed through Warning to Error, and reduces several outcomes to the
 * worst one.
 */
namespace Renvenor.Entrapass.Ldap.Business.Models
{
    using global::System;
    using global::System.Linq;

    public enum SyncResultType
    {
        Succeed,
        Warning,
        Error
    }

    public static class SyncResultTypeExtensions
    {
        public static SyncResultType GetResult(params SyncResultType[] results)
        {
            if (results == null)
            {
                throw new ArgumentNullException(nameof(results));
            }

            // Max follows declaration order, so (Succeed, Warning) gives Warning. An empty array
            // throws InvalidOperationException.
            return results.Max();
        }
    }
}
