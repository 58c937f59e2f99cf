/*
 * Lists the virtual keypads and returns them deserialized as VirtualKeypadsDTO. Execute builds the
 * fixed "VirtualKeypads" request with the session key, traces it, and leaves sending and body
 * handling to SelectResponse.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.KeyPad
{
    internal class GetKeyPadListRestQuery : BaseEntrapassRest
    {
        /// <summary>
        /// sdKey is the only state and is set once in the constructor, so one instance can Execute
        /// against any endPoint it is given.
        /// </summary>
        private readonly Guid sdKey;

        internal GetKeyPadListRestQuery(Guid sdKey)
        {
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("VirtualKeypads")
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<VirtualKeypadsDTO, VirtualKeypadsDTO>(response.Stream));
        }
    }
}
