/*
 * Sends a PUT to "ControllerReloadFirmware" with the controller id taken from a ControllerInfo,
 * under a session key, and ignores the response body. The constructor captures both values, and
 * Execute reads them only when it runs.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using RestRequest = Renvenor.Entrapass.Framework.Rest.RestResponse;

namespace Renvenor.Entrapass.Client.Services.Queries.Controllers
{
    internal class UpdateFirmwareRestCommand : BaseEntrapassRest
    {
        private readonly ControllerInfo input;
        private readonly Guid sdKey;

        public UpdateFirmwareRestCommand(Guid sdKey, ControllerInfo input)
        {
            this.sdKey = sdKey;
            this.input = input;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Put()
                .Endpoint("ControllerReloadFirmware")
                .Param("id", input.Id.ToString())
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestRequest.Empty);
        }
    }
}
