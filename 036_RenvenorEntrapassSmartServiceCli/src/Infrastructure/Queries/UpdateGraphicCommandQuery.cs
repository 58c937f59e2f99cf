/*
 * Sends a GraphicDto as an XML PUT to the Graphics endpoint for one id and returns the service's
 * command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Dtos;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateGraphicCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        private readonly GraphicDto graphic;

        #endregion

        #region Construction

        /// <summary>
        /// Both arguments are stored unchecked and read only when ExecuteAsync runs, so the query
        /// can be built well before it is sent.
        /// </summary>
        public UpdateGraphicCommandQuery(string id, GraphicDto graphic)
        {
            this.id = id;
            this.graphic = graphic;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The chain adds Graphics, then the id, then the session key, then the XML body. The
        /// method is not async, so an exception raised while building, such as one from a null
        /// system, is thrown directly rather than through the returned task.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("Graphics")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(graphic)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
