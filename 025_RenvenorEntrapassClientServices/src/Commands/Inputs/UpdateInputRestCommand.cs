/*
 * Updates an input by PUTting its XML-serialized DTO, with State set to "Modified", to
 * Inputs/{ID}. It returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class UpdateInputRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly InputDTO input;

        internal UpdateInputRestCommand(Guid sdKey, InputDTO input)
        {
            this.sdKey = sdKey;
            this.input = input;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Set before SerializeWithoutNamespaces so the body carries "Modified". This
            // overwrites the State of the held DTO.
            input.State = "Modified";
            var stream = SerializeWithoutNamespaces(input);
            // The record is picked by input.ID. An ID of 8 is sent to Inputs/8.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Inputs/{0}", input.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The same DTO is serialized again to text to pair with the URI.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(input),
                response => RestResponse.Empty);
        }
    }
}
