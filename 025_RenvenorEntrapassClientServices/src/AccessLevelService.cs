/*
 * Maps each access-level operation onto one REST command or query object, built from the caller's
 * session key and arguments and executed against the API endpoint read from server configuration.
 * Writes use command classes and reads use query classes. No method awaits, retries or inspects
 * the result, so callers get the pending IAsyncData response and handle status and errors
 * themselves.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.AccessLevels;
using Renvenor.Entrapass.Client.Services.Queries.AccessLevels;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements IAccessLevelService using Entrapass ApiServices over
    /// RESTful WebServices.
    /// </summary>
    public class AccessLevelService : IAccessLevelService
    {
        /// <summary>
        /// Expression-bodied, so the address is looked up in ServerConfig on every call rather than
        /// cached; a configuration change takes effect on the next request.
        /// </summary>
        private string apiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> AddAccessLevel(Guid sdKey, AccessLevelDTO accessLevel)
        {
            var command = new AddAccessLevelRestCommand(sdKey, accessLevel);
            
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Builds the same AddAccessLevelRestCommand as AddAccessLevel, so the server receives
        /// exactly the request an add of this DTO would produce.
        /// </summary>
        public IAsyncData<IRestResponse> CloneAccessLevel(Guid sdKey, AccessLevelDTO accessLevel)
        {
            var command = new AddAccessLevelRestCommand(sdKey, accessLevel);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Sends the whole DTO to the delete command, unlike the holiday and relay deletes, which
        /// take only an id string.
        /// </summary>
        public IAsyncData<IRestResponse> DeleteAccessLevel(Guid sdKey, AccessLevelDTO accessLevel)
        {
            var command = new DeleteAccessLevelRestCommand(sdKey, accessLevel);
            
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateAccessLevel(Guid sdKey, AccessLevelDTO accessLevel)
        {
            var command = new UpdateAccessLevelRestCommand(sdKey, accessLevel);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Targets the door-to-access-level assignment through its own DTO type and command,
        /// separate from UpdateAccessLevel.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateDoorAccessLevel(Guid sdKey, DoorAccessLevelDTO doorAccessLevel)
        {
            var command = new UpdateDoorAccessLevelRestCommand(sdKey, doorAccessLevel);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Identifies the level through a LightComponentOfAccessLevelDTO rather than a plain id
        /// string.
        /// </summary>
        public IAsyncData<IRestResponse> GetAccessLevelById(Guid sdKey, LightComponentOfAccessLevelDTO lightComponentOfAccessLevel)
        {
            var query = new GetAccessLevelByIdRestQuery(sdKey, lightComponentOfAccessLevel);
            
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetAccessLevelsForSite(Guid sdKey, string siteId)
        {
            var query = new GetAccessLevelsForSiteRestQuery(sdKey, siteId);
            
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetAllAccessLevels(Guid sdKey)
        {
            var query = new GetAllAccessLevelsRestQuery(sdKey);
            
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetAccessLevelsTemplateList(Guid sdKey, string dataRootId)
        {
            var query = new GetAccessLevelsTemplateRestQuery(sdKey, dataRootId);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Passes the whole id array to one query, so several levels are checked in a single
        /// request rather than one per id.
        /// </summary>
        public IAsyncData<IRestResponse> ContainsLegacyControllers(Guid sdKey, string[] levelIds)
        {
            var query = new ContainsLegacyControllersQuery(sdKey, levelIds);

            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetAccessLevelsByDoor(Guid sdKey, string doorId)
        {
            var query = new GetAccessLevelsByDoorRestQuery(sdKey, doorId);
            return query.Execute(apiEndpoint);

        }

    }
}
