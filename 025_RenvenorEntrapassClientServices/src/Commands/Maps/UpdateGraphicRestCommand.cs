/*
 * Updates a map graphic by PUTting its XML-serialized DTO, with State set to "Modified", to
 * Graphics/{ID}. It returns RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class UpdateGraphicRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly GraphicDTO graphic;

        internal UpdateGraphicRestCommand(Guid sdKey, GraphicDTO graphic)
        {
            this.sdKey = sdKey;
            this.graphic = graphic;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // This has to precede serialization, or the PUT body would carry the DTO's earlier
            // State. The held DTO is changed.
            graphic.State = "Modified";
            var stream = SerializeWithoutNamespaces(graphic);
            // The target is graphic.ID. A graphic with ID 11 is sent to Graphics/11.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Graphics/{0}", graphic.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(graphic),
                response => RestResponse.Empty);
        }
    }
}
