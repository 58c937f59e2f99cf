/*
 * Drives relay reads, configuration changes and live state changes (activate, deactivate, timed
 * activation, return to schedule) by building one REST command or query per call and executing it
 * against the configured API endpoint. Every method passes the session key first and returns the
 * unawaited IAsyncData response, leaving result handling to the caller.
 */
using Indeed;
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Relays;
using Renvenor.Entrapass.Client.Services.Queries.Relays;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    /// <summary>
    /// Implements IRelayService using Entrapass ApiServices over
    /// RESTful WebServices.
    /// </summary>
    public class RelayService : IRelayService
    {
        private string apiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> GetRelayById(Guid sdKey, string relayId)
        {
            var query = new GetRelayByIdRestQuery(sdKey, relayId);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The state-change commands identify the relay through a LightComponentOfRelayDTO rather
        /// than an id string.
        /// </summary>
        public IAsyncData<IRestResponse> RelayBackToSchedule(Guid sdKey, LightComponentOfRelayDTO d)
        {
            var command = new RelayBackToScheduleRestCommand(sdKey, d);
            
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> ActivateRelay(Guid sdKey, LightComponentOfRelayDTO d)
        {
            var command = new ActivateRelayRestCommand(sdKey, d);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeactivateRelay(Guid sdKey, LightComponentOfRelayDTO d)
        {
            var command = new DeactivateRelayRestCommand(sdKey, d);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// The only method taking a numeric relay id; the delay is forwarded as a string with no
        /// parsing or range check here.
        /// </summary>
        public IAsyncData<IRestResponse> TemporarilyActivateRelay(Guid sdKey, Int32 relayId, string delay)
        {
            var command = new TemporarilyActivateRelayRestCommand(sdKey, relayId, delay);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetRelaysForSite(Guid sdKey, String siteId)
        {
            var query = new GetRelaysForSiteRestQuery(sdKey, siteId);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Takes no id, unlike GetRelayFeaturesById.
        /// </summary>
        public IAsyncData<IRestResponse> GetRelaysFeatures(Guid sdKey)
        {
            var query = new GetRelaysFeaturesRestQuery(sdKey);

            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetRelayFeaturesById(Guid sdKey, String relayId)
        {
            var query = new GetRelayFeaturesByIdRestQuery(sdKey, relayId);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The local is named query but holds an UpdateRelayCommand; it is executed the same way as
        /// the other commands.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateRelay(Guid sdKey, RelayDTO relayDto)
        {
            var query = new UpdateRelayCommand(sdKey, relayDto);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Deletes by id string, like DeleteHoliday, rather than by DTO.
        /// </summary>
        public IAsyncData<IRestResponse> DeleteRelay(Guid sdKey, string relayId)
        {
            var query = new DeleteRelayRestCommand(sdKey, relayId);

            return query.Execute(apiEndpoint);
        }

    }
}
