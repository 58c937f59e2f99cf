namespace Renvenor.Entrapass.Entities
{
    public class LdapAsyncCommandInfo
    {
        /// <summary>
        /// None is the default when no sync type is set.
        /// </summary>
        public LdapAsyncCommandInfoActionType SyncType { get; set; }

        /// <summary>
        /// Specify ActiveDirectory Id only if SyncType is set to LdapSync
        /// </summary>
        public int ActiveDirectoryId { get; set; }
    }

    /// <summary>
    /// LdapSyncAll does not use ActiveDirectoryId.
    /// </summary>
    public enum LdapAsyncCommandInfoActionType
    {
        None = 0,
        LdapSync = 1,
        LdapSyncAll = 2,
        SingleUpdate = LdapSync,
        FullCache = LdapSyncAll,
        UpdateOperator = 3
    }
}
