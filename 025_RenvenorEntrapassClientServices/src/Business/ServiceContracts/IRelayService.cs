/*
 * Declares relay operations: reading relays and their features, switching a relay's state, and
 * updating or deleting a relay.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IRelayService
    {
        IAsyncData<IRestResponse> GetRelayById(Guid sdKey, string relayId);

        /// <summary>
        /// RelayBackToSchedule, ActivateRelay and DeactivateRelay identify the relay by a
        /// LightComponentOfRelayDTO, while TemporarilyActivateRelay takes an Int32 id and a string
        /// delay.
        /// </summary>
        IAsyncData<IRestResponse> RelayBackToSchedule(Guid sdKey, LightComponentOfRelayDTO d);

        IAsyncData<IRestResponse> ActivateRelay(Guid sdKey, LightComponentOfRelayDTO d);

        IAsyncData<IRestResponse> DeactivateRelay(Guid sdKey, LightComponentOfRelayDTO d);

        IAsyncData<IRestResponse> TemporarilyActivateRelay(Guid sdKey, Int32 relayId, string delay);

        IAsyncData<IRestResponse> GetRelaysForSite(Guid sdKey, String siteId);

        IAsyncData<IRestResponse> GetRelaysFeatures(Guid sdKey);

        IAsyncData<IRestResponse> GetRelayFeaturesById(Guid sdKey, String relayId);

        IAsyncData<IRestResponse> UpdateRelay(Guid sdKey, RelayDTO relayDto);

        IAsyncData<IRestResponse> DeleteRelay(Guid sdKey, string relayId);
    }
}
