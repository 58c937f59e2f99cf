/*
 * Implements IMapService, where maps are the server's graphics. Each method builds a command
 * query, runs it through the inherited CommandHandler and maps the answer; the list is turned into
 * models with RowMap.ToModels, while the other reads use Map. Writing a background picture needs
 * the stream, its length and a file type. The double-click methods send an optional duration as
 * whole seconds through Seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Mapping;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Maps (the server's graphics): the map with its objects, its background picture and the
    /// double-click commands of its objects.
    /// </summary>
    public class MapService : ServiceBase, IMapService
    {
        public MapService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// Defaults to All extra fields, unlike the Standard default used by the input list.
        /// </summary>
        public async Task<IEnumerable<MapFieldModel>> GetListAsync(MapExtraFieldType extraFieldType = MapExtraFieldType.All, CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<MapFieldModel>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Map) { ExtraFields = extraFieldType.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<MapModel> GetAsync(int mapId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<MapModel>(await CommandHandler.ExecuteGetAsync(new GetGraphicCommandQuery(mapId), cancellationToken).ConfigureAwait(false));

        public async Task<CommandResultModel> GetMapBackgroundImageAsync(int mapId, string pictureVersion, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CommandResultModel>(await CommandHandler.ExecuteGetAsync(new GetGraphicBackgroundCommandQuery(mapId, pictureVersion), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The null-conditional ?.Items passes null to Map when the handler returns no result,
        /// instead of throwing.
        /// </summary>
        public async Task<IEnumerable<MapDblClickDefinitionModel>> GetMapDoubleClickDefinitionsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<MapDblClickDefinitionModel>>((await CommandHandler.ExecuteGetAsync(new GetGraphicDblClickDefinitionsCommandQuery(), cancellationToken).ConfigureAwait(false))?.Items);

        /// <summary>
        /// The picture type is the file's extension.
        /// </summary>
        public Task<bool> SetMapBackgroundImageAsync(int mapId, FileStream stream, CancellationToken cancellationToken = default(CancellationToken))
            => SetMapBackgroundImageAsync(mapId, Path.GetExtension(stream.Name).TrimStart('.'), stream, cancellationToken);

        /// <summary>
        /// This method is reached directly or from the FileStream overload; a stream named
        /// floor.png arrives here with fileType "png".
        /// </summary>
        public async Task<bool> SetMapBackgroundImageAsync(int mapId, string fileType, Stream stream, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The length is read from stream.Length, so the stream must support seeking, as a
            // FileStream on a file does; it is sent as a string alongside the stream.
            var query = new SetGraphicBackgroundCommandQuery(mapId.ToStringInvariant(), stream.Length.ToStringInvariant(), fileType, stream);
            var result = await CommandHandler.ExecuteUpdateAsync(query, cancellationToken).ConfigureAwait(false);
            // Success needs both an answer and no fault on it; a null result counts as failure.
            return result != null && !result.HasFault;
        }

        /// <summary>
        /// Sends ExecuteDblClickActionCommandQuery with the map and component ids; the handler's
        /// answer is not inspected, so the method returns true whenever the await completes.
        /// </summary>
        public async Task<bool> ExecuteDblClickFunction(int mapId, int componentId, TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default(CancellationToken))
        {
            await CommandHandler.ExecuteUpdateAsync(new ExecuteDblClickActionCommandQuery(mapId.ToStringInvariant(), componentId.ToStringInvariant(), Seconds(temporaryOperationTime)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// This method has the same shape but takes a component and a double-click code, sent
        /// through ExecuteDblClickFunctionCommandQuery; true is returned once the await completes.
        /// </summary>
        public async Task<bool> ExecuteDblClickAction(int componentId, int dblClickCode, TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default(CancellationToken))
        {
            await CommandHandler.ExecuteUpdateAsync(new ExecuteDblClickFunctionCommandQuery(componentId.ToStringInvariant(), dblClickCode.ToStringInvariant(), Seconds(temporaryOperationTime)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> AddAsync(MapModel map, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id returned by the add is written back onto the caller's map object, so after
            // the call map.Id holds the new id; "0" is passed as the first query argument.
            map.Id = await CommandHandler.ExecuteAddAsync(new AddGraphicCommandQuery("0", Map<GraphicDto>(map)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateAsync(MapModel map, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new UpdateGraphicCommandQuery(map.Id.ToStringInvariant(), Map<GraphicDto>(map)), cancellationToken).ConfigureAwait(false);

        public Task<bool> DeleteAsync(int mapId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteGraphicCommandQuery(mapId), cancellationToken);

        /// <summary>
        /// A null duration gives null; otherwise the result is whole seconds, so 2.5 minutes
        /// becomes "150" and 0.4 seconds becomes "0".
        /// </summary>
        private static string Seconds(TimeSpan? duration) => duration?.TotalSeconds.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
    }
}
