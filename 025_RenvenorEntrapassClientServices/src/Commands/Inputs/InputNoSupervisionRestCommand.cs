/*
 * Takes an input out of supervision with a bodiless PUT to InputNoSupervision, passing the integer
 * input id as the "id" parameter. It returns RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class InputNoSupervisionRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int inputId;

        internal InputNoSupervisionRestCommand(Guid sdKey, int inputId)
        {
            this.sdKey = sdKey;
            this.inputId = inputId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("InputNoSupervision")
                .Put()
                .SessionKey(sdKey)
                .Param("id", inputId.ToString(CultureInfo.InvariantCulture))
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // No body is sent and the reply is not read.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
