/*
 * Builds a request for one operator's info, addressed by LDAP unique id, and hands it to the base
 * class's SelectResponse, which turns the response stream into an OperatorInfoDTO. The constructor
 * only stores the session key, the LDAP id and the Active Directory id, and Execute reads all
 * three when it builds the URI.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Entities;
using ApplicationFramework.Web;
using Indeed.Query;

namespace Renvenor.Entrapass.SmartService.Queries
{
    /// <summary>
    /// Class used to send Rest Query with SessionKey and LdapUniqueId on SmartService
    /// </summary>
    internal class GetOperatorByLdapUniqueIdRestQuery : BaseEntrapassRest<OperatorInfoDTO>
    {
        private readonly Guid _sessionKey;
        private readonly Guid _ldapUniqueId;
        private readonly int _activeDirectoryId;

        public GetOperatorByLdapUniqueIdRestQuery(Guid sessionKey, Guid ldapUniqueId, int activeDirectoryId)
        {
            _sessionKey = sessionKey;
            _ldapUniqueId = ldapUniqueId;
            _activeDirectoryId = activeDirectoryId;
        }

        internal override Task<OperatorInfoDTO> Execute(CancellationToken ct, string endPoint)
        {
            // The LDAP id is sent twice: as a path segment after OperatorInfos and again as the
            // LDAPUniqueID parameter, both in Guid's default hyphenated form.
            var queryBuilder = QueryBuilder.Create(endPoint)
                .Endpoint("OperatorInfos")
                .Endpoint(_ldapUniqueId.ToString())
                .Param("activeDirectoryID", _activeDirectoryId.ToString())
                .Param("LDAPUniqueID", _ldapUniqueId.ToString())
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            var query = queryBuilder.ToQuery();
            // The URI string is passed beside the built query.
            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(),
                () => string.Empty,
                response => DeserializeWithoutNamespaces<OperatorInfoDTO, OperatorInfoDTO>(response.Stream));
        }
    }
}
