/*
 * Puts the whole array of directory informations to LDAPInformations in one call, wrapped in
 * LdapInformationsArrayDTO so it serializes as one XML document; the reply body is ignored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Commands.Ldap
{
    /// <summary>
    /// Reports the synchronisation figures of the directories to the server.
    /// </summary>
    internal class SetLdapInformationsRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly LdapInformationDTO[] _informations;
        private readonly Guid _sessionKey;

        public SetLdapInformationsRestCommand(LdapInformationDTO[] informations, Guid sessionKey)
        {
            _informations = informations;
            _sessionKey = sessionKey;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .ContentType("application/xml")
                .Endpoint("LDAPInformations")
                .Put(SerializeWithoutNamespaces(new LdapInformationsArrayDTO { Items = _informations }))
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty, response => RestCommandResult.Ok);
        }
    }
}
