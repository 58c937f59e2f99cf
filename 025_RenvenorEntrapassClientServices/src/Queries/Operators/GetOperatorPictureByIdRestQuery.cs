/*
 * Downloads an operator's picture from OperatorPictures/{id} under the sdKey session and returns
 * it as a stream rather than as a deserialized object. The selector takes the bytes from the reply
 * with GetBytesFromBase64Response, naming the ImageBuffer field. It then wraps them in a
 * MemoryStream inside a RestResponse.
 */
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Client.Services.Commands;
using System;
using System.IO;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class GetOperatorPictureByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly string operatorID;

        public GetOperatorPictureByIdRestQuery(Guid sdKey, string operatorID)
        {
            this.sdKey = sdKey;
            // The id stays the caller's string and goes into the path unchanged, with no number
            // conversion.
            this.operatorID = operatorID;
        }

        public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
        {
            var q = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorPictures/{0}", operatorID)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();

            Tracer.Write(q);

            return
                SelectResponse(q.ToQuery(),
                               q.Uri.ToString(),
                               () => string.Empty,
                               response =>
                               {
                                   var result = GetBytesFromBase64Response(response, "ImageBuffer"); 
                                   // The stream covers the whole array, from offset 0 for
                                   // result.Length bytes.
                                   var stream = new MemoryStream(result, 0, result.Length);
                                   return RestResponse.Wrap(stream);
                               });
        } 
    }
}
