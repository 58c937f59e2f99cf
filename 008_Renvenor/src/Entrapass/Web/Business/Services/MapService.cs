/*
 * Forwards map requests from the web layer to the Map member of the service context. SaveAsync
 * adds one rule of its own: it decides between adding and updating. Reads, background image
 * transfer, deletion and double-click actions pass through as they are, with results returned
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
        /// <summary>
        /// Shared client context; every method reaches maps through its Map member.
        /// </summary>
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

        /// <summary>
        /// The inner call takes pictureVersion before the token, unlike this method's parameter
        /// order.
        /// </summary>
        public async Task<CommandResultModel> GetMapBackGroundImageAsync(int mapId, CancellationToken cancellationToken, string pictureVersion)
        {
            return await context.Map.GetMapBackgroundImageAsync(mapId, pictureVersion, cancellationToken);
        }

        public async Task<IEnumerable<MapDblClickDefinitionModel>> GetMapDoubleClickDefinitionsAsync(CancellationToken cancellationToken)
        {
            return await context.Map.GetMapDoubleClickDefinitionsAsync(cancellationToken);
        }

        /// <summary>
        /// Adds a new map (its id is 0) or updates a stored one; a new map gets the server's id as Id
        /// and GraphicId.
        /// </summary>
        public async Task SaveAsync(MapModel map, CancellationToken cancellationToken)
        {
            // GraphicId, not Id, decides the branch: a value of 0 or below means the map has never
            // been stored.
            if (map.GraphicId > 0)
            {
                await context.Map.UpdateAsync(map, cancellationToken);
            }
            else
            {
                await context.Map.AddAsync(map, cancellationToken);
                // Copying Id into GraphicId sends a later SaveAsync on the same object down the
                // update branch, provided Id is positive by then.
                map.GraphicId = map.Id;
            }
        }

        /// <summary>
        /// The stream is passed along as it is; this method neither rewinds nor disposes it, so
        /// those stay with the caller.
        /// </summary>
        public async Task<bool> SetMapBackgroundImageAsync(int mapId, string fileType, Stream stream, CancellationToken cancellationToken)
        {
            return await context.Map.SetMapBackgroundImageAsync(mapId, fileType, stream, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int mapId, CancellationToken cancellationToken)
        {
            return await context.Map.DeleteAsync(mapId, cancellationToken);
        }

        /// <summary>
        /// Runs the double-click action the map holds for one of its components.
        /// </summary>
        public async Task<bool> ExecuteDblClickFunctionAsync(int mapId, int componentId, TimeSpan? temporaryOperationTime, CancellationToken cancellationToken)
        {
            // temporaryOperationTime may be null; it is forwarded unchanged along with the map and
            // component ids.
            return await context.Map.ExecuteDblClickFunction(mapId, componentId, temporaryOperationTime, cancellationToken);
        }
    }
}
