/*
 * Reads LDAP configurations and asynchronous command information, and writes LDAP information,
 * each call scoped by a session key. The reads go through the base Query, which is given a DTO
 * type and an entity type. The write maps the entities back to DTOs first and then goes through
 * Command. Each REST object is built inside a lambda that reads SmartServiceConfig.Endpoint when
 * the base class invokes it, so SetEndpoint must have been called by then.
 */
using System;
using System.Threading;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Commands.Ldap;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Services
{
    using System.Threading.Tasks;
    using ApplicationFramework.EntityMapping;
    using Client.Web.Services;
    using ApplicationFramework.Web;

    public class LdapRestService : RestServiceBase, ILdapRestService
    {
        public LdapRestService(IEntityMapperService entityMapsService, IQueryStatusPusher queryStatusPusher)
            : base(entityMapsService, queryStatusPusher)
        {
        }

        public Task<LdapConfiguration[]> GetLdapConfigurations(CancellationToken ct, Guid sessionKey)
        {
            return Query<LdapConfigurationDTO, LdapConfiguration>(() => new LdapConfigurationsRestQuery(sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task<LdapAsyncCommandInfo[]> GetLdapAsynchronousCommands(CancellationToken ct, Guid sessionKey)
        {
            return Query<AsyncCommandInfoDTO, LdapAsyncCommandInfo>(() => new LdapAsyncCommandsRestQuery(sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task SetLdapInformations(CancellationToken ct, LdapInformation[] informations, Guid sessionKey)
        {
            var itemsDto = EntityMapperService.ConvertBackArray<LdapInformationDTO, LdapInformation>(informations);
            return Command(() => new SetLdapInformationsRestCommand(itemsDto, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }
    }
}
