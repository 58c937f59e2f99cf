/*
 * Posts a GraphicDto from the separate Dtos namespace to the Graphics endpoint with the given id
 * and session key, yielding the service's IntResult. The fields are readonly and set once, so each
 * call to ExecuteAsync rebuilds the same request from them.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddGraphicCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly GraphicDto graphic;

        public AddGraphicCommandQuery(string id, GraphicDto graphic)
        {
            this.id = id;
            this.graphic = graphic;
        }
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("Graphics")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(graphic)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
