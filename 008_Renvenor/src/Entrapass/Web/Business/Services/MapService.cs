using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access maps
    /// </summary>
    public class MapService
    {
        private readonly ISmartServiceContext context;

        public MapService(ISmartServiceContext context)
        {
            this.context = context;
        }

        public async Task<IEnumerable<MapFieldModel>> GetListAsync(MapExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return await context.Map.GetListAsync(extraFields, cancellationToken);
        }

        public async Task<MapModel> GetAsync(int mapId, CancellationToken cancellationToken)
        {
            return await context.Map.GetAsync(mapId, cancellationToken);
        }

        public async Task<CommandResultModel> GetMapBackGroundImageAsync(int mapId, CancellationToken cancellationToken, string pictureVersion)
        {
            return await context.Map.GetMapBackgroundImageAsync(mapId, pictureVersion, cancellationToken);
        }

        public async Task<IEnumerable<MapDblClickDefinitionModel>> GetMapDoubleClickDefinitionsAsync(CancellationToken cancellationToken)
        {
            return await context.Map.GetMapDoubleClickDefinitionsAsync(cancellationToken);
        }
    }
}
