using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage map related calls made to the SmartService.
    /// </summary>
    public interface IMapService
    {
        /// <summary>
        /// Retrieves a list of <see cref="MapFieldModel"/>
        /// </summary>
        Task<IEnumerable<MapFieldModel>> GetListAsync(MapExtraFieldType extraFieldType = MapExtraFieldType.All, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a specified <see cref="MapModel"/> from the server
        /// </summary>
        Task<MapModel> GetAsync(int mapId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the background image for a given map
        /// </summary>
        Task<CommandResultModel> GetMapBackgroundImageAsync(int mapId, string pictureVersion, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Retrieves a list of <see cref="MapDblClickDefinitionModel"/>
        /// </summary>
        Task<IEnumerable<MapDblClickDefinitionModel>> GetMapDoubleClickDefinitionsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sets a maps background picture
        /// </summary>
        Task<bool> SetMapBackgroundImageAsync(int mapId, FileStream stream, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sets a maps background picture
        /// </summary>
        Task<bool> SetMapBackgroundImageAsync(int mapId, string fileType, Stream stream, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes a map double-click function
        /// </summary>
        Task<bool> ExecuteDblClickFunction(int mapId, int componentId, System.TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Executes a map double-click action
        /// </summary>
        Task<bool> ExecuteDblClickAction(int componentId, int dblClickCode, System.TimeSpan? temporaryOperationTime, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a map Add action 
        /// </summary>
        Task<bool> AddAsync(MapModel map, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a map update action 
        /// </summary>
        Task<bool> UpdateAsync(MapModel map, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Performs a map delete action 
        /// </summary>
        Task<bool> DeleteAsync(int mapId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
