/*
 * Sends site lookups and edits, connection label loads and updates, and the data root query to the
 * Entrapass REST API. Every method creates a new query or command and returns its Execute result
 * for the configured endpoint unread. LoadConnectionCustomLabels uses a command type and
 * GetDataRoot uses a query type, whichever region they sit in.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands.Sites;
using Renvenor.Entrapass.Client.Services.Queries.Sites;

// Entrapass Background Service Webclient implementation for the ISiteService

namespace Renvenor.Entrapass.Client.Services
{
    public class SiteService : ISiteService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint {
            // Read from ServerConfig on every access, so no address is cached.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        #region Queries
        public IAsyncData<IRestResponse> GetSiteById(Guid sdKey, string siteId)
        {
            GetSiteRestQuery query = new GetSiteRestQuery(sdKey, siteId);
            return query.Execute(apiEndpoint); 
        }
        #endregion

        #region Commands
        public IAsyncData<IRestResponse> AddSite(Guid sdKey, SiteDTO s)
        {
            AddSiteRestCommand command = new AddSiteRestCommand(sdKey, s);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateSite(Guid sdKey, SiteDTO s)
        {
            // Takes a full SiteDTO, like AddSite. There is no separate id argument, unlike
            // DeleteSite, which takes siteId directly.
            UpdateSiteRestCommand command = new UpdateSiteRestCommand(sdKey, s);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteSite(Guid sdKey, string siteId)
        {
            DeleteSiteRestCommand command = new DeleteSiteRestCommand(sdKey, siteId);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> LoadConnectionCustomLabels(Guid sdKey)
        {
            LoadConnectionLabelsRestCommand command = new LoadConnectionLabelsRestCommand(sdKey);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateConnectionLabelsCommand(Guid sdKey, ArrayOfConnectionLabelDTO labels)
        {
            // The whole ArrayOfConnectionLabelDTO goes into one command, so the labels are sent as
            // a single batch rather than one at a time.
            UpdateConnectionLabelsRestCommand command = new UpdateConnectionLabelsRestCommand(sdKey, labels);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetDataRoot(Guid sdKey)
        {
            GetDataRootRestQuery query = new GetDataRootRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
        #endregion
    }
}
