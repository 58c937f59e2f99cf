/*
 * Puts an input into continuous supervision with a bodiless PUT to InputContinuousSupervision. The
 * input is identified only by its ID, passed as the "id" query parameter, and the result is
 * RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class InputContinuousSupervisionRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly LightComponentOfInputDTO input;

        internal InputContinuousSupervisionRestCommand(Guid sdKey, LightComponentOfInputDTO input)
        {
            this.sdKey = sdKey;
            this.input = input;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("InputContinuousSupervision")
                .Put()
                .SessionKey(sdKey)
                .Param("id", input.ID)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The PUT has no body, so the paired text is string.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
