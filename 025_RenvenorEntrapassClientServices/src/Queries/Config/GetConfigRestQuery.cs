using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Config
{
    /// <summary>
    /// Reads the client's startup settings (ServerConfig keys and values) from the folder the
    /// application was loaded from; no session exists yet.
    /// </summary>
    internal class GetConfigRestQuery : BaseEntrapassRest
    {
        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("ServerConfig.xml")
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<ServerConfigDTO, ServerConfigDTO>(response.Stream));
        }
    }
}
