/*
 * Puts the operator, marked Modified, to OperatorInfos/{LDAP unique id}, with the directory id and
 * the unique id repeated as query parameters. The reply body is read as an XML integer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Commands
{
    /// <summary>
    /// Creates or replaces the operator that the DTO's directory and LDAP unique id name; the reply
    /// is that operator's id.
    /// </summary>
    internal class ModifyOperatorByLdapUniqueIdRestCommand : BaseEntrapassRest<int>
    {
        private readonly OperatorInfoDTO _operatorToModify;
        private readonly Guid _sessionKey;

        public ModifyOperatorByLdapUniqueIdRestCommand(OperatorInfoDTO operatorToModify, Guid sessionKey)
        {
            _operatorToModify = operatorToModify;
            _sessionKey = sessionKey;
            // Setting State changes the caller's DTO; the server receives the state inside the
            // serialized body.
            _operatorToModify.State = "Modified";
        }

        internal override Task<int> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .ContentType("application/xml")
                .Endpoint("OperatorInfos")
                .Endpoint(_operatorToModify.LdapUniqueId)
                .Put(SerializeWithoutNamespaces(_operatorToModify))
                .Param("activeDirectoryID", _operatorToModify.ActiveDirectoryId.ToString())
                .Param("LDAPUniqueID", _operatorToModify.LdapUniqueId)
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<int, int>(response.Stream));
        }
    }
}
