/*
 * Drives input points on the server: supervision changes, reads, updates and deletes. Each call
 * becomes one REST command or query built from the session key and its arguments, executed against
 * the endpoint from ServerConfig, and the pending IAsyncData is returned to the caller. Argument
 * types differ by call: some take a LightComponentOfInputDTO or an InputDTO, some an int input id
 * and others a string id. The service keeps no state between calls.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Commands.Inputs;
using Renvenor.Entrapass.Client.Services.Queries.Inputs;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Client.Services.Commands.Doors;

namespace Renvenor.Entrapass.Client.Services
{
    public class InputService : IInputService
    {
        private string apiEndpoint
        {
            get
            {
                return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);
            }
        }

        /// <summary>
        /// The normal and continuous-supervision modes take the lighter LightComponentOfInputDTO,
        /// while UpdateInput takes the full InputDTO.
        /// </summary>
        public IAsyncData<IRestResponse> InputNormal(Guid sdKey, LightComponentOfInputDTO d)
        {
           var l = new InputNormalRestCommand(sdKey, d);
           return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> InputContinuousSupervision(Guid sdKey, LightComponentOfInputDTO d)
        {
            var l = new InputContinuousSupervisionRestCommand(sdKey, d);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// The two no-supervision calls take an int input id, whereas GetInputById and DeleteInput
        /// use a string id.
        /// </summary>
        public IAsyncData<IRestResponse> InputNoSupervision(Guid sdKey, int inputId)
        {
            var l = new InputNoSupervisionRestCommand(sdKey, inputId);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// delay is a string passed on unparsed, so the command class determines which formats are
        /// accepted.
        /// </summary>
        public IAsyncData<IRestResponse> InputNoSupervisionTemporarily(Guid sdKey, int inputId, string delay)
        {
            var l = new InputNoSupervisionTemporarilyRestCommand(sdKey, inputId, delay);
            return l.Execute(this.apiEndpoint);
        }
        public IAsyncData<IRestResponse> GetInputsForSite(Guid sdKey, string siteId)
        {
            var l = new GetInputsForSiteRestQuery(sdKey,siteId);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetInputs(Guid sdKey)
        {
            var l = new GetInputsRestQuery(sdKey);
            return l.Execute(this.apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetInputById(Guid sdKey, string inputId)
        {
            var r = new GetInputByIdRestQuery(sdKey, inputId);
            return r.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetInputsFeatures(Guid sdKey)
        {
            var r = new GetInputsFeaturesRestQuery(sdKey);
            return r.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetInputFeaturesById(Guid sdKey, string inputId)
        {
            var r = new GetInputFeaturesByIdRestQuery(sdKey, inputId);
            return r.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateInput(Guid sdKey, InputDTO i)
        {
            var l = new UpdateInputRestCommand(sdKey, i);
            return l.Execute(this.apiEndpoint);
        }

        /// <summary>
        /// Sends a delete for the string id. Success or failure only shows up in the returned
        /// response.
        /// </summary>
        public IAsyncData<IRestResponse> DeleteInput(Guid sdKey, string inputId)
        {
            var l = new DeleteInputRestCommand(sdKey, inputId);
            return l.Execute(this.apiEndpoint);
        }
    }
}
