/*
 * Adds a map graphic by POSTing its XML-serialized DTO to Graphics/0 under the session key. The
 * reply stream is deserialized with int type arguments and wrapped for the caller.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Maps
{
    internal class AddGraphicRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly GraphicDTO graphic;

        internal AddGraphicRestCommand(Guid sdKey, GraphicDTO graphic)
        {
            this.sdKey = sdKey;
            this.graphic = graphic;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Marked "Added" before serialization so that the posted XML and the paired text both
            // carry it. The held DTO is left with this state.
            graphic.State = "Added";
            var stream = SerializeWithoutNamespaces(graphic);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Graphics/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // This reads the reply, unlike UpdateGraphicRestCommand and RemoveGraphicRestCommand,
            // which return RestResponse.Empty.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(graphic),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
