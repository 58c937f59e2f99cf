/*
 * Gives the asynchronous IMapService calls used here synchronous counterparts, so code can work
 * with maps without handling tasks. Every method builds a lambda that starts the matching service
 * call, hands it to AsyncHelper.RunSync and returns that call's result as a plain value, so the
 * calling thread cannot continue until the value exists. Arguments go to the service unchanged. No
 * state is kept between calls, so the methods can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
    public static class MapServiceExtensions
    {
        /// <summary>
        /// When called with no argument, this requests MapExtraFieldType.All.
        /// </summary>
        public static IEnumerable<MapFieldModel> GetList(this IMapService service, MapExtraFieldType extraFieldType = MapExtraFieldType.All)
        {
            return AsyncHelper.RunSync(() => service.GetListAsync(extraFieldType));
        }
        public static MapModel Get(this IMapService service, int mapId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(mapId));
        }
        /// <summary>
        /// This overload passes no file type, so the service gets only the FileStream. A default
        /// token never signals cancellation, so the upload can only be cancelled if the caller
        /// supplies a real token.
        /// </summary>
        public static bool SetMapBackgroundImage(this IMapService service, int mapId, FileStream stream, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.SetMapBackgroundImageAsync(mapId, stream, cancellationToken));
        }

        /// <summary>
        /// Use this overload for any Stream, not only a file, because the caller names the type in
        /// fileType instead.
        /// </summary>
        public static bool SetMapBackgroundImage(this IMapService service, int mapId, string fileType, Stream stream, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.SetMapBackgroundImageAsync(mapId, fileType, stream, cancellationToken));
        }

        /// <summary>
        /// pictureVersion is forwarded as a string, and the result comes back wrapped in a
        /// CommandResultModel rather than as raw bytes.
        /// </summary>
        public static CommandResultModel GetMapBackgroundImage(this IMapService service, int mapId, string pictureVersion)
        {
            return AsyncHelper.RunSync(() => service.GetMapBackgroundImageAsync(mapId, pictureVersion));
        }

        /// <summary>
        /// A null temporaryOperationTime is forwarded as null; the wrapper chooses no duration of
        /// its own.
        /// </summary>
        public static bool ExecuteDblClickFunction(this IMapService service, int mapId, int componentId, TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.ExecuteDblClickFunction(mapId, componentId, temporaryOperationTime, cancellationToken));
        }
        public static bool ExecuteDblClickAction(this IMapService service, int componentId, int dblClickCode, TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(() => service.ExecuteDblClickAction(componentId, dblClickCode, temporaryOperationTime, cancellationToken));
        }
        public static IEnumerable<MapDblClickDefinitionModel> GetMapDoubleClickDefinitions(this IMapService service)
        {
            return AsyncHelper.RunSync(() => service.GetMapDoubleClickDefinitionsAsync());
        }

        public static bool Update(this IMapService service, MapModel map)
        {
            return AsyncHelper.RunSync(() => service.UpdateAsync(map));
        }
        public static bool Delete(this IMapService service, int mapId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(mapId));
        }
    }
}
