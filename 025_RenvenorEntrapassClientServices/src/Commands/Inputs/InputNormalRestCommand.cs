/*
 * Returns an input to normal with a bodiless PUT to InputNormal, identifying it by the DTO's ID in
 * the "id" query parameter. It yields RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class InputNormalRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly LightComponentOfInputDTO input;

        internal InputNormalRestCommand(Guid sdKey, LightComponentOfInputDTO input)
        {
            this.sdKey = sdKey;
            this.input = input;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("InputNormal")
                .Put()
                .SessionKey(sdKey)
                .Param("id", input.ID)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No request body and no reply parsing.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
