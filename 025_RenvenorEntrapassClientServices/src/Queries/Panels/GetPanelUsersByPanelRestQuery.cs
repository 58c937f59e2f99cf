/*
 * Lists the panel users for one panel from the PanelUsers endpoint and deserializes the reply into
 * ArrayOfPanelUsersDTO. It sends the panel as the panelID query parameter under the sdKey session.
 */
using Indeed.Query;
using Renvenor.Entrapass.Client.Services.Commands;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using System;
using System.Globalization;

namespace Renvenor.Entrapass.Client.Services.Queries.Panels
{
    public class GetPanelUsersByPanelRestQuery : BaseEntrapassRest
    {
        private readonly int panelId;
        private readonly Guid sdKey;

        /// <summary>
        /// The panel id is kept as an int and only turned into text when Execute builds the query,
        /// so every call sends the same value.
        /// </summary>
        public GetPanelUsersByPanelRestQuery(Guid sdKey, int panelId)
        {
            this.sdKey = sdKey;
            this.panelId = panelId;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
            .Endpoint("PanelUsers")
            .SessionKey(sdKey)
            .Param("panelID", panelId.ToString(CultureInfo.InvariantCulture))
            .NoBuiltinCache()
            .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response => BaseEntrapassRest.DeserializeWithoutNamespaces<ArrayOfPanelUsersDTO, ArrayOfPanelUsersDTO>(response.Stream));
        } 
    }
}
