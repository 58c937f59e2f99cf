/*
 * Reads, adds, modifies and deletes operators, either by numeric id or by LDAP unique id plus an
 * active directory id, and stores an operator's picture. Reads pass through the base Query, which
 * pairs OperatorInfoDTO with OperatorInfo, and writes pass through Command. The add and modify
 * methods convert the OperatorInfo to an OperatorInfoDTO first and capture only the DTO in the
 * lambda. Every call needs a session key and reads SmartServiceConfig.Endpoint when its lambda
 * runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Client.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Commands;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Queries;
using Renvenor.Entrapass.SmartService.Commands.Operators;

namespace Renvenor.Entrapass.SmartService.Services
{
    using ApplicationFramework.EntityMapping;
    using ApplicationFramework.Web;

    public class OperatorRestService : RestServiceBase, IOperatorRestService
    {
        public OperatorRestService(IEntityMapperService entityMapsService, IQueryStatusPusher queryStatusPusher)
    		: base(entityMapsService, queryStatusPusher)
        {
        }

        public Task<OperatorInfo> GetOperatorById(CancellationToken ct, Guid sessionKey, int idOperator)
        {
            return Query<OperatorInfoDTO, OperatorInfo>(() => new GetOperatorByIdRestQuery(sessionKey, idOperator).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task<OperatorInfo> GetOperatorByLdapUniqueId(CancellationToken ct, Guid sessionKey, Guid ldapGuid, int activeDirectoryId)
        {
            return Query<OperatorInfoDTO, OperatorInfo>(() => new GetOperatorByLdapUniqueIdRestQuery(sessionKey, ldapGuid, activeDirectoryId).Execute(ct, SmartServiceConfig.Endpoint));
        }

        /// <summary>
        /// Mapping runs before Command is called, so an exception from ConvertBack escapes this
        /// method directly rather than through the returned task.
        /// </summary>
        public Task<int> AddOperator(CancellationToken ct, OperatorInfo operatorToAdd, Guid sessionKey)
        {
            var operatorDto = EntityMapperService.ConvertBack<OperatorInfoDTO, OperatorInfo>(operatorToAdd);
            return Command(() => new AddOperatorRestCommand(operatorDto, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task<int> ModifyOperator(CancellationToken ct, OperatorInfo operatorToModify, Guid sessionKey)
        {
            var operatorDto = EntityMapperService.ConvertBack<OperatorInfoDTO, OperatorInfo>(operatorToModify);
            return Command(() => new ModifyOperatorRestCommand(operatorDto, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task<int> ModifyOperatorByLdapUniqueId(CancellationToken ct, OperatorInfo operatorToModify, Guid sessionKey)
        {
            var operatorDto = EntityMapperService.ConvertBack<OperatorInfoDTO, OperatorInfo>(operatorToModify);
            return Command(() => new ModifyOperatorByLdapUniqueIdRestCommand(operatorDto, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        /// <summary>
        /// Returns a plain Task, unlike the add and modify methods, whose Command overload yields
        /// an int.
        /// </summary>
        public Task DeleteOperator(CancellationToken ct, Guid sessionKey, int idOperator)
        {
            return Command(() => new DeleteOperatorRestCommand(idOperator, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        /// <summary>
        /// The parameter order differs from DeleteOperator: the active directory id and the LDAP id
        /// come before the session key.
        /// </summary>
        public Task DeleteOperatorByLdapUniqueId(CancellationToken ct, int activeDirectoryId, System.Guid ldapUniqueId, Guid sessionKey)
        {
            return Command(() => new DeleteOperatorByLdapUniqueIdRestCommand(activeDirectoryId, ldapUniqueId, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        /// <summary>
        /// The stream and extension are handed to the command unread; this method neither reads nor
        /// disposes the image.
        /// </summary>
        public Task SaveOperatorPicture(CancellationToken ct, Guid sessionKey, int operatorId, System.IO.Stream image, string extension)
        {
            return Command(() => new SaveOperatorPictureRestCommand(sessionKey, operatorId, image, extension).Execute(ct, SmartServiceConfig.Endpoint));
        }
    }
}
