/*
 * Saves an edited KTESDTO by PUTting it as namespace-free XML to KTES/{ID} under the caller's
 * session key. The DTO's state is set before serialization, and the reply is discarded in favour
 * of RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Controllers
{
    internal class UpdateKTESRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly KTESDTO ktes;

        internal UpdateKTESRestCommand(Guid sdKey, KTESDTO ktes)
        {
            this.sdKey = sdKey;
            this.ktes = ktes;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The state is set before serializing so the value travels in the body. It is written
            // onto the caller's instance, which keeps the change afterwards.
            ktes.State = "Modified";
            var stream = SerializeWithoutNamespaces(ktes);
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("KTES/{0}", ktes.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The text form is rebuilt lazily from the same mutated DTO, so it matches the stream
            // sent.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(ktes),
                response => RestResponse.Empty);
        }
    }
}
