/*
 * Reports that a new badge was printed for a card and returns the integer the server replies with.
 * Execute sends only the session key and cardId, sets no request body, and wraps the deserialized
 * int with RestResponse.Wrap.
 */
using System;
using Indeed;
using Indeed.Query;
using Indeed.Services;
using Renvenor.Entrapass.Client.Services.Rest;
using Renvenor.Entrapass.Exceptions;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Cards
{
     public class NewBadgePrintedRestCommand : BaseEntrapassRest
     {
         private readonly Guid sdKey;
        private readonly string cardId;

         public NewBadgePrintedRestCommand(Guid sdKey, string cardId)
         {
           this.sdKey = sdKey;
            this.cardId = cardId;
        }

         public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
             var builder = endPoint
                 .Create()
                 .Endpoint("NewBadgePrinted")
                 .SessionKey(sdKey)
                 .Param("cardId", cardId)
                 .NoBuiltinCache()
                 .CatchExceptions();

             Tracer.Write(builder);

            var query = builder.ToQuery();
            // The third argument is an empty string because no body is serialized, and the
            // selector reads the whole reply stream as a single int.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, response =>
            {
                var r = DeserializeWithoutNamespaces<int, int>(response.Stream);
                return RestResponse.Wrap(r);
            });
        }
    }
}
