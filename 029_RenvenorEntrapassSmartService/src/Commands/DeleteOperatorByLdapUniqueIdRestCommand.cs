/*
 * Sends a DELETE to OperatorInfos/{LDAP unique id} with the directory id, and the same unique id
 * again, as query parameters. The reply body is never read, and any answer below 400 gives
 * RestCommandResult.Ok.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;

namespace Renvenor.Entrapass.SmartService.Commands
{
    /// <summary>
    /// Deletes the operator that the directory id and its LDAP unique id name.
    /// </summary>
    internal class DeleteOperatorByLdapUniqueIdRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly int _activeDirectoryId;
        private readonly Guid _ldapUniqueId;
        private readonly Guid _sessionKey;

        public DeleteOperatorByLdapUniqueIdRestCommand(int activeDirectoryId, Guid ldapUniqueId, Guid sessionKey)
        {
            _activeDirectoryId = activeDirectoryId;
            _ldapUniqueId = ldapUniqueId;
            _sessionKey = sessionKey;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("OperatorInfos")
                .Endpoint(_ldapUniqueId.ToString())
                .Delete()
                .Param("activeDirectoryID", _activeDirectoryId.ToString())
                .Param("LDAPUniqueID", _ldapUniqueId.ToString())
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            // Fault reports carry no request text, since the call sends no body.
            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty, response => RestCommandResult.Ok);
        }
    }
}
