/*
 * Downloads the "DLLVirtualKeypad" resource as raw bytes instead of a deserialized object. Execute
 * builds and traces the request, and the response selector buffers the whole body in memory before
 * wrapping it.
 */
using System;
using System.IO;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.KeyPad
{
    internal class GetKeyPadDllRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;

        internal GetKeyPadDllRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("DLLVirtualKeypad")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response =>
                {
                    var bytes = new MemoryStream();
                    // CopyTo reads the server stream to its end, so the full payload is held in
                    // memory from here on.
                    response.Stream.CopyTo(bytes);
                    // CopyTo leaves the position at the end of the stream. Without this rewind, a
                    // reader of the wrapped stream would get no bytes.
                    bytes.Position = 0;
                    return RestResponse.Wrap(bytes);
                });
        }
    }
}
