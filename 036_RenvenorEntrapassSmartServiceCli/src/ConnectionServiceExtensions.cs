/*
 * Gives IConnectionService a blocking counterpart for each asynchronous call it uses. Every method
 * wraps the matching Async method in a lambda, hands it to AsyncHelper.RunSync and returns that
 * result as a plain value. Arguments, including the default Standard extra-field set, pass through
 * unchanged, so filtering, validation and failure handling stay in the service.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
    public static class ConnectionServiceExtensions
    {
        /// <summary>
        /// The lambda defers the GetListAsync call, so the call starts only when RunSync invokes it
        /// and not while the arguments are being built.
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionService service,
            ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => service.GetListAsync(extraFields));

        /// <summary>
        /// Lists connections for one site; GetList(5) binds here with siteId 5, while passing only
        /// an extra-field value selects the overload above.
        /// </summary>
        public static IEnumerable<ConnectionFieldModel> GetList(this IConnectionService service, int siteId,
            ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => service.GetListAsync(siteId, extraFields));

        public static IEnumerable<ConnectionFieldModel> GetIndependentList(this IConnectionService service,
            ConnectionExtraFieldType extraFields = ConnectionExtraFieldType.Standard) =>
            AsyncHelper.RunSync(() => service.GetIndependentListAsync(extraFields));

        public static ConnectionModel Get(this IConnectionService service, int connectionId) =>
            AsyncHelper.RunSync(() => service.GetAsync(connectionId));

        public static bool Add(this IConnectionService service, ConnectionModel connection) =>
            AsyncHelper.RunSync(() => service.AddAsync(connection));

        public static bool Update(this IConnectionService service, ConnectionModel connection) =>
            AsyncHelper.RunSync(() => service.UpdateAsync(connection));

        public static bool Delete(this IConnectionService service, int connectionId) =>
            AsyncHelper.RunSync(() => service.DeleteAsync(connectionId));

        /// <summary>
        /// Returns the service's MacAddressInfoModel rather than a bool; the macAddress string is
        /// forwarded as given, with no formatting or null check here.
        /// </summary>
        public static MacAddressInfoModel MacAddressExists(this IConnectionService service, string macAddress) =>
            AsyncHelper.RunSync(() => service.MacAddressExistsAsync(macAddress));
    }
}
