/*
 * Sends map and graphic requests to the Entrapass REST API: graphic lookups, graphic add, update
 * and removal, background images, and double click actions. Every method builds a new query or
 * command from sdKey and its other arguments and returns the Execute result for the configured
 * endpoint unread. GetGraphics reuses the generic component list query rather than a map specific
 * one. GetGraphicDblClickDescription is a query, although it sits among the commands.
 */
using System;
using Indeed;
using System.IO;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands.Maps;
using Renvenor.Entrapass.Client.Services.Queries.Generic;
using Renvenor.Entrapass.Client.Services.Queries.Maps;
using Renvenor.Entrapass.Business.ServiceContracts;


namespace Renvenor.Entrapass.Client.Services 
{
    public class MapService : IMapService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint
        {
            // Fetched anew from ServerConfig for each request.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        #region Queries
        public IAsyncData<IRestResponse> GetGraphicBackgrounds(Guid sdKey, string graphicId)
        {
            GetGraphicBackgroundsByIdRestQuery query = new GetGraphicBackgroundsByIdRestQuery(sdKey, graphicId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetGraphicsStates(Guid sdKey, string graphicId, string statusID)
        {
            // Both graphicId and statusID go to the query unchanged; neither is checked here.
            GetGraphicsStatesByIdRestQuery query = new GetGraphicsStatesByIdRestQuery(sdKey, graphicId, statusID);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetGraphics(Guid sdKey)
        {
            // Uses the fixed component id "GRAPHIC" with default options: "" for extra fields, "0"
            // for the four switches, "" for the filter, the empty extra slot, and "0" for addRoot
            // and gsiMultiAccount. These are the same values
            // GenericService.GetGenericComponentList uses when only the component id is given.
            GetGenericComponentListRestQuery query = new GetGenericComponentListRestQuery(sdKey, "GRAPHIC", "", "0", "0", "0", "0", "", string.Empty, "0", "0");
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetGraphic(Guid sdKey, string graphicId)
        {
            GetGraphicByIdRestQuery query = new GetGraphicByIdRestQuery(sdKey, graphicId);
            return query.Execute(apiEndpoint);
        }
        #endregion

        #region Commands
        public IAsyncData<IRestResponse> AddGraphic(Guid sdKey, GraphicDTO graphic)
        {
            AddGraphicRestCommand command = new AddGraphicRestCommand(sdKey, graphic);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateGraphic(Guid sdKey, GraphicDTO graphic)
        {
            UpdateGraphicRestCommand command = new UpdateGraphicRestCommand(sdKey, graphic);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> RemoveGraphic(Guid sdKey, string graphicId)
        {
            RemoveGraphicRestCommand command = new RemoveGraphicRestCommand(sdKey, graphicId);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetGraphicDblClickDescription(Guid sdKey)
        {
            GetDblClickDescriptionsRestQuery query = new GetDblClickDescriptionsRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }
        
        public IAsyncData<IRestResponse> ExecuteDoubleClick(Guid sdKey, string graphicId, string componentId, string temporaryUnlockTime)
        {
            // Targets a component through a graphic. ExecuteDoubleClickFunction takes a double
            // click code in place of graphicId. temporaryUnlockTime is a string passed through
            // without parsing.
            ExecuteDoubleClickActionRestCommand command = new ExecuteDoubleClickActionRestCommand(sdKey, graphicId, componentId, temporaryUnlockTime);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> ExecuteDoubleClickFunction(Guid sdKey,
                                                                    string componentId,
                                                                    string doubleClickCode,
                                                                    string temporaryUnlockTime)
        {
            var command = new ExecuteDoubleClickFunctionRestCommand(sdKey, componentId, doubleClickCode, temporaryUnlockTime);
            return command.Execute(apiEndpoint);
        }


        public IAsyncData<IRestResponse> SaveGraphicBackground(Guid sdKey, Stream imageStream, string extension, string graphicId)
        {
            // imageStream is neither read, rewound nor disposed here; only the reference goes to
            // the command, so the caller keeps ownership of the stream. The file extension is
            // passed separately because the stream carries no name.
            SaveMapPictureRestCommand command = new SaveMapPictureRestCommand(sdKey, imageStream, extension, graphicId);
            return command.Execute(apiEndpoint);
        }
        #endregion
    }
}
