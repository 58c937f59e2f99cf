/*
 * Wraps controller, KTES, firmware and door-related requests to the remote service. Each method
 * builds one query or command from its arguments and executes it against the endpoint read from
 * server configuration at that moment, returning IAsyncData<IRestResponse>. Firmware updates take
 * ControllerInfo and KTESInfo models, while add and update take ControllerDTO and KTESDTO, so
 * callers need the matching type for each path. No input is checked and nothing is kept between
 * calls.
 */
using System;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Rest;
using Indeed;

using Renvenor.Entrapass.Client.Services.Queries.Controllers;
using Renvenor.Entrapass.Client.Services.Queries.Doors;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.Services
{
    public class ControllerService : IControllerService
    {
        /// <summary>
        /// Evaluated through ServerConfig.Get on each access, so no address is fixed when the
        /// service is created.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }
        #region IControllerService Members

        public IAsyncData<IRestResponse> GetListOfControllers(Guid sdKey)
        {
            var query = new GetListOfControllersRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The overload with siteId switches to GetListOfControllersBySiteRestQuery; the overload
        /// above builds GetListOfControllersRestQuery from sdKey alone.
        /// </summary>
        public IAsyncData<IRestResponse> GetListOfControllers(Guid sdKey, string siteId)
        {
            var query = new GetListOfControllersBySiteRestQuery(sdKey, siteId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetFirmwareListAsyncData(Guid sdKey)
        {
            var query = new GetFirmwareListRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetReaderTemplateListAsyncData(Guid sdKey)
        {
            var query = new GetReaderTemplateListRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetListOfControllerDoors(Guid sdKey, string controllerId)
        {
            var query = new GetListOfControllerDoorsRestQuery(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Variables named query here and below may hold commands; the object's type, not the
        /// variable name, decides what is sent.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateFirmwareAsyncData(Guid sdKey, ControllerInfo controller)
        {
            var query = new UpdateFirmwareRestCommand(sdKey, controller);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// KTES firmware has its own command and takes the KTESInfo model, not the KTESDTO used by
        /// UpdateKTES.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateKTESFirmwareAsyncData(Guid sdKey, KTESInfo ktes)
        {
            var query = new UpdateKTESFirmwareRestCommand(sdKey, ktes);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Builds GetIntegrationForLicenseDoorRestQuery from sdKey alone; no id narrows it.
        /// </summary>
        public IAsyncData<IRestResponse> GetIntergrationListAsyncData(Guid sdKey)
        {
            var query = new GetIntegrationForLicenseDoorRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetController(Guid sdKey, string controllerId)
        {
            var query = new GetControllerRestQuery(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// siteId travels as a separate argument next to the DTO; UpdateController takes no siteId.
        /// </summary>
        public IAsyncData<IRestResponse> AddController(Guid sdKey, ControllerDTO controller, string siteId)
        {
            // Add, update and delete command types carry the Commands.Controllers prefix because
            // no using directive imports that namespace.
            var query = new Commands.Controllers.AddControllerRestCommand(sdKey, controller, siteId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateController(Guid sdKey, ControllerDTO controller)
        {
            var query = new Commands.Controllers.UpdateControllerRestCommand(sdKey, controller);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteController(Guid sdKey, string controllerId)
        {
            var query = new Commands.Controllers.DeleteControllerRestCommand(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// KTES read, update and delete mirror the controller ones but use a string ktesId and
        /// KTESDTO.
        /// </summary>
        public IAsyncData<IRestResponse> GetKTES(Guid sdKey, string ktesId)
        {
            var query = new GetKTESRestQuery(sdKey, ktesId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateKTES(Guid sdKey, KTESDTO ktes)
        {
            var query = new Commands.Controllers.UpdateKTESRestCommand(sdKey, ktes);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteKTES(Guid sdKey, string ktesId)
        {
            var query = new Commands.Controllers.DeleteKTESRestCommand(sdKey, ktesId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Relays, inputs and outputs each have their own query keyed by controllerId; none of them
        /// checks controllerId for null or empty before executing.
        /// </summary>
        public IAsyncData<IRestResponse> GetListOfControllerRelays(Guid sdKey, string controllerId)
        {
            var query = new GetListOfControllerRelaysRestQuery(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetListOfControllerInputs(Guid sdKey, string controllerId)
        {
            var query = new GetListOfControllerInputsRestQuery(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetListOfControllerOutputs(Guid sdKey, string controllerId)
        {
            var query = new GetListOfControllerOutputsRestQuery(sdKey, controllerId);
            return query.Execute(apiEndpoint);
        }
        #endregion
    }
}
