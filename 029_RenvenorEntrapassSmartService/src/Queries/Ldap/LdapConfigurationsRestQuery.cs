/*
 * Reads the LDAP configurations for a session from the LDAPConfigurations endpoint. Execute
 * follows the same steps as the other queries here: endpoint segment on the given base, sdKey
 * session parameter, then SelectResponse. The parser given to SelectResponse deserializes the
 * LdapConfigurationsDTO wrapper and returns its Items.
 */
namespace Renvenor.Entrapass.SmartService.Queries.Ldap
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using ApplicationFramework.Web;

    using Indeed.Query;
    using Entities;
    using Entities.Arrays;

    internal class LdapConfigurationsRestQuery : BaseEntrapassRest<LdapConfigurationDTO[]>
    {
        private readonly Guid _sessionKey;

        public LdapConfigurationsRestQuery(Guid sessionKey)
        {
            _sessionKey = sessionKey;
        }

        internal override Task<LdapConfigurationDTO[]> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                                      .Endpoint("LDAPConfigurations")
                                      .SessionKey(_sessionKey)
                                      .NoBuiltinCache()
                                      .CatchExceptions();

            var query = builder.ToQuery();

            return SelectResponse(query,
                                    builder.Uri.ToString(),
                                    () => string.Empty,
                                    response =>
                                    {
                                        var result =
                                            DeserializeWithoutNamespaces<LdapConfigurationsDTO, LdapConfigurationsDTO>(
                                                response.Stream);

                                        // Each returned element is one LdapConfigurationDTO,
                                        // mapped by the rules declared in that class.
                                        return result.Items;
                                    });
        }
    }
}
