/*
 * Builds generic component list requests for the Entrapass REST API and returns each request's
 * Execute result for the configured endpoint. The three methods differ in how a list is selected:
 * by component id with listing and filter options, by component type and owner, or by component
 * plus sub component and owner. Options travel as strings, with "0" or "" as the default for each
 * one, so callers can leave out any option they do not need.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Queries.Generic;

// Entrapass Background Service Webclient implementation for the IGenericService

namespace Renvenor.Entrapass.Client.Services
{
    public class GenericService : IGenericService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint
        {
            // Not cached: the address is fetched from ServerConfig each time a request is built.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }


        #region Queries
        public IAsyncData<IRestResponse> GetGenericComponentList(Guid sdKey,
                                                                    string componentId,
                                                                    string extraFields = "",
                                                                    string includeUndefined = "0",
                                                                    string listGsi = "0",
                                                                    string listNtm = "0",
                                                                    string listParent = "0",
                                                                    string listFilter = "",
                                                                    string addRoot = "0", 
                                                                    string gsiMultiAccount = "0")
        {
            // The query takes one more string than this method exposes, placed between listFilter
            // and addRoot, and it is always string.Empty here. Worked case:
            // GetGenericComponentList(key, "GRAPHIC") yields exactly the arguments that
            // MapService.GetGraphics passes by hand.
            GetGenericComponentListRestQuery query = new GetGenericComponentListRestQuery(sdKey, componentId, extraFields, 
                                                                                            includeUndefined, listGsi, listNtm, listParent, listFilter, string.Empty, addRoot, gsiMultiAccount);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetGenericComponentListOwner(Guid sdKey,
                                                                    string componentType,
                                                                    string extraFields = "",
                                                                    string includeUndefined = "0",
                                                                    string ownerId = "0", 
                                                                    string associateGroup = "0")
        {
            // Arguments pass through in their declared order. ownerId defaults to "0", not to an
            // empty string, so omitting it still passes "0" to the query.
            GetGenericComponentListOwnerRestQuery query = new GetGenericComponentListOwnerRestQuery(sdKey, componentType, extraFields,
                                                                                            includeUndefined, ownerId, associateGroup);
            return query.Execute(apiEndpoint);
        }


        public IAsyncData<IRestResponse> GetGenericComponentListOwnerBy(Guid sdKey,
                                                                    string componentId,
                                                                    string subComponentId,
                                                                    string ownerId = "0",
                                                                    string listFilter = "",
                                                                    string includeUndefined = "0",
                                                                    string extraFields = "", 
                                                                    string associateGroup = "0")
        {
            // The option order here differs from GetGenericComponentListOwner: ownerId and
            // listFilter come before includeUndefined and extraFields. Callers using positional
            // arguments must follow this signature, not the other one.
            GetGenericComponentListOwnerByRestQuery query = new GetGenericComponentListOwnerByRestQuery(sdKey, componentId, subComponentId, ownerId, listFilter,
                                                                                                        includeUndefined, extraFields, associateGroup);
            return query.Execute(apiEndpoint);
        }
        #endregion

    }
}
