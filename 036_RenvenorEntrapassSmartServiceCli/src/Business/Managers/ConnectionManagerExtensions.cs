namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

    /// <summary>
    /// Extensions for user connection manager.
    /// </summary>
    public static class ConnectionManagerExtensions
    {
        /// <summary>
        /// Async method for GetList
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="extraFields">extra fields</param>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager, ConnectionExtraFieldType extraFields)
        {
            // Shortcuts without a token always pass CancellationToken.None, so those calls cannot
            // be cancelled by the caller.
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionManager manager, ConnectionExtraFieldType extraFields)
        {
            // Blocks the calling thread until the task finishes; RunSync is used so callers
            // without an async context can share one code path with the async overloads.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }

        /// <summary>
        /// Async method for GetList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager, CancellationToken cancellationToken)
        {
            // Standard is the default extra-field set for every overload that does not take one,
            // so the list, per-site and independent shortcuts all return the same shape unless the
            // caller asks otherwise.
            return manager.GetListAsync(ConnectionExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Async method for GetList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager)
        {
            // Goes through the extraFields shortcut, which then supplies CancellationToken.None,
            // so both defaults are set in one place each.
            return manager.GetListAsync(ConnectionExtraFieldType.Standard);
        }

        /// <summary>
        /// Synchronous method for GetList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionManager manager)
        {
            // The method group binds to the parameterless GetListAsync overload above, so this
            // resolves to Standard extra fields with CancellationToken.None; adding another
            // zero-argument overload would make this call ambiguous.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }

        /// <summary>
        /// Async method for GetList
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="siteId">Site id</param>
        /// <param name="extraFields">Extra fields</param>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager, int siteId, ConnectionExtraFieldType extraFields)
        {
            return manager.GetListAsync(siteId, extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionManager manager, int siteId, ConnectionExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(siteId, extraFields));
        }

        /// <summary>
        /// Async method for GetList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager, int siteId, CancellationToken cancellationToken)
        {
            // The siteId is passed through unchanged; any range check on it is left to the
            // manager.
            return manager.GetListAsync(siteId, ConnectionExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Async method for GetList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetListAsync(this IConnectionManager manager, int siteId)
        {
            return manager.GetListAsync(siteId, ConnectionExtraFieldType.Standard);
        }

        /// <summary>
        /// Synchronous method for GetList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionManager manager, int siteId)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(siteId));
        }

        /// <summary>
        /// Async method for GetIndependentList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(this IConnectionManager manager, ConnectionExtraFieldType extraFields)
        {
            return manager.GetIndependentListAsync(extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetIndependentList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetIndependentList(this IConnectionManager manager, ConnectionExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetIndependentListAsync(extraFields));
        }

        /// <summary>
        /// Async method for GetIndependentList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(this IConnectionManager manager, CancellationToken cancellationToken)
        {
            return manager.GetIndependentListAsync(ConnectionExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Async method for GetIndependentList
        /// </summary>
        public static Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(this IConnectionManager manager)
        {
            // Unlike the matching GetListAsync shortcut, this passes both defaults straight to the
            // interface method; the result is the same as chaining through the extraFields
            // overload.
            return manager.GetIndependentListAsync(ConnectionExtraFieldType.Standard, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetIndependentList
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetIndependentList(this IConnectionManager manager)
        {
            // Calls the extraFields overload rather than the parameterless one, so the Standard
            // default is written here as well as in the async shortcut and both must be kept in
            // step.
            return AsyncHelper.RunSync(() => manager.GetIndependentListAsync(ConnectionExtraFieldType.Standard));
        }

        /// <summary>
        /// Async method for Get
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connectionId">id of the object</param>
        public static Task<ConnectionModel> GetAsync(this IConnectionManager manager, int connectionId)
        {
            return manager.GetAsync(connectionId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for Get
        /// </summary>
        public static ConnectionModel Get(this IConnectionManager manager, int connectionId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(connectionId));
        }

        /// <summary>
        /// Async method for Get
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">ConnectionModel</param>
        /// <param name="cancellationToken">cancellation token</param>
        public static Task<ConnectionModel> GetAsync(this IConnectionManager manager, IConnectionModel connection, CancellationToken cancellationToken)
        {
            // Only the Id of the model is read, so any IConnectionModel with the right Id will do;
            // a null connection throws NullReferenceException here, before any request is made.
            return manager.GetAsync(connection.Id, cancellationToken);
        }

        /// <summary>
        /// Async method for Get
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">ConnectionModel</param>
        public static Task<ConnectionModel> GetAsync(this IConnectionManager manager, IConnectionModel connection)
        {
            return manager.GetAsync(connection, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for Get
        /// </summary>
        public static ConnectionModel Get(this IConnectionManager manager, IConnectionModel connection)
        {
            // The lambda captures connection, so a null model surfaces as an exception inside
            // RunSync rather than at this call.
            return AsyncHelper.RunSync(() => manager.GetAsync(connection));
        }

        /// <summary>
        /// Async method for Post
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">ConnectionModel</param>
        public static Task<bool> AddAsync(this IConnectionManager manager, ConnectionModel connection)
        {
            return manager.AddAsync(connection, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for Post
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">ConnectionModel</param>
        public static bool Add(this IConnectionManager manager, ConnectionModel connection)
        {
            // The bool result is whatever the manager's AddAsync returns; this shortcut adds no
            // check of its own.
            return AsyncHelper.RunSync(() => manager.AddAsync(connection));
        }
        
        /// <summary>
        /// Async method for Put
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">ConnectionModel</param>
        public static Task<bool> UpdateAsync(this IConnectionManager manager, ConnectionModel connection)
        {
            return manager.UpdateAsync(connection, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for Put
        /// </summary>
        public static bool Update(this IConnectionManager manager, ConnectionModel connection)
        {
            // Returns the manager's bool result unchanged; no retry or validation is added here.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(connection));
        }

        /// <summary>
        /// Async method for Delete
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connectionId">connection id</param>
        public static Task<bool> DeleteAsync(this IConnectionManager manager, int connectionId)
        {
            return manager.DeleteAsync(connectionId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for Delete
        /// </summary>
        public static bool Delete(this IConnectionManager manager, int connectionId)
        {
            // Blocks on the DeleteAsync(int) shortcut, which supplies CancellationToken.None, so a
            // synchronous delete cannot be cancelled.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(connectionId));
        }

        /// <summary>
        /// Async method for Delete
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">connection</param>
        /// <param name="cancellationToken">cancellation token</param>
        public static Task<bool> DeleteAsync(this IConnectionManager manager, IConnectionModel connection, CancellationToken cancellationToken)
        {
            // As with GetAsync, only connection.Id is used; a null connection fails here, before
            // the manager is called.
            return manager.DeleteAsync(connection.Id, cancellationToken);
        }

        /// <summary>
        /// Async method for Delete.
        /// </summary>
        public static Task<bool> DeleteAsync(this IConnectionManager manager, IConnectionModel connection)
        {
            return manager.DeleteAsync(connection, CancellationToken.None);
        }

        /// <summary>
        /// Sync method for Delete.
        /// </summary>
        public static bool Delete(this IConnectionManager manager, IConnectionModel connection)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(connection));
        }

        /// <summary>
        /// Async method for GetHierarchy
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connectionId">Selected connection</param>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IConnectionManager manager, int connectionId)
        {
            return manager.GetHierarchyAsync(connectionId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetHierarchy
        /// </summary>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IConnectionManager manager, int connectionId)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(connectionId));
        }

        /// <summary>
        /// Async method for GetHierarchy
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="connection">Selected connection</param>
        /// <param name="cancellationToken">cancellation token</param>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IConnectionManager manager, IConnectionModel connection, CancellationToken cancellationToken)
        {
            // Only connection.Id is forwarded; a null connection throws before the manager is
            // reached.
            return manager.GetHierarchyAsync(connection.Id, cancellationToken);
        }

        /// <summary>
        /// Async method for GetHierarchy
        /// </summary>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IConnectionManager manager, IConnectionModel connection)
        {
            return manager.GetHierarchyAsync(connection, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous method for GetHierarchy
        /// </summary>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IConnectionManager manager, IConnectionModel connection)
        {
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(connection));
        }

        /// <summary>
        /// Async method for MacAddressExists
        /// </summary>
        /// <param name="manager">Connection manager</param>
        /// <param name="macAddress">Filter by mac address</param>
        public static Task<MacAddressInfoModel> MacAddressExistsAsync(this IConnectionManager manager, string macAddress)
        {
            // The address string is forwarded exactly as given; formatting and null handling are
            // left to the manager.
            return manager.MacAddressExistsAsync(macAddress, CancellationToken.None);
        }
        
        /// <summary>
        /// Synchronous method for MacAddressExists
        /// </summary>
        public static MacAddressInfoModel MacAddressExists(this IConnectionManager manager, string macAddress)
        {
            return AsyncHelper.RunSync(() => manager.MacAddressExistsAsync(macAddress));
        }
    }
}
