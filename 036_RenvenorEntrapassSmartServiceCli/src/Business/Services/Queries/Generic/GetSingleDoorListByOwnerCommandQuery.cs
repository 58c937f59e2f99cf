using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Generic
{
    /// <summary>
    ///    Get single door list by owner command query.
    /// </summary>
    public class GetSingleDoorListByOwnerCommandQuery<T> : ICommandQuery<T> where T : ArrayOfLightComponentDto
    {
        /// <summary>
        ///    System instance.
        /// </summary>
        private readonly ISystemBase system;

        /// <summary>
        ///    Owner id value.
        /// </summary>
        private readonly int ownerId;

        /// <summary>
        ///    Initializes a new instance of the <see cref="GetSingleDoorListByOwnerCommandQuery{T}" /> class.
        /// </summary>
        public GetSingleDoorListByOwnerCommandQuery(ISystemBase system, int ownerId)
        {
            // The owner id is any int and is not range-checked, so zero or a negative value still
            // goes into the path.
            this.system = system;
            this.ownerId = ownerId;
        }

        /// <summary>
        ///    Execute query asynchronously.
        /// </summary>
        /// <param name="sessionKey">Token string.</param>
        /// <param name="cancellationToken">Cancel token.</param>
        public Task<T> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            // Builds Owners/{ownerId}/SingleDoors, and the order of the Endpoint and Id calls sets
            // the path order. The doorOrCab value is fixed to "door", and T must derive from
            // ArrayOfLightComponentDto to receive the reply.
            return this.system.Uri
                .Create()
                .Endpoint("Owners")
                .Id(this.ownerId)
                .Endpoint("SingleDoors")
                .UrlParameter("sdkey", sessionKey)
                .UrlParameter("doorOrCab", "door")
                .Get()
                .ToQuery()
                .SendAsync<T>(cancellationToken);
        }
    }
}
