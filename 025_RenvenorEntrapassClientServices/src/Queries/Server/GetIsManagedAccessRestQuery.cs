using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Server
{
    /// <summary>
    /// Asks a server, with no session, for its SmartService version and connection name; the
    /// endpoint is the address of the server asked, which need not be the configured one.
    /// </summary>
    internal class GetIsManagedAccessRestQuery : BaseEntrapassRest
    {
        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("GetIsManagedAccess")
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<IsManagedAccessDTO, IsManagedAccessDTO>(response.Stream));
        }
    }
}
