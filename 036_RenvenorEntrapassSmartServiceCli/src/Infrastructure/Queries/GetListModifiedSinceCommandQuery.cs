/*
 * Sends a GET to the "ListModifiedSince" endpoint with a component ID, a date tag, a time tag and
 * three include options. All six values are taken as strings by the constructor and forwarded as
 * URL parameters, and the reply is read as ComponentInfosDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetListModifiedSinceCommandQuery : ICommandQuery<ComponentInfosDto>
    {
        private readonly string componentId;
        /// <summary>
        /// tagDate and tagTime are separate strings with no format imposed here, so the caller must
        /// supply whatever text form the service accepts.
        /// </summary>
        private readonly string tagDate;
        private readonly string tagTime;
        private readonly string includeUndefined;
        private readonly string includeDefined;
        private readonly string includeDeleted;

        /// <summary>
        /// The three include values follow the date and time in the parameter list. Since all six
        /// are strings, positional mix-ups are not caught at compile time.
        /// </summary>
        public GetListModifiedSinceCommandQuery(
            string componentId,
            string tagDate,
            string tagTime,
            string includeUndefined,
            string includeDefined,
            string includeDeleted)
        {
            this.componentId = componentId;
            this.tagDate = tagDate;
            this.tagTime = tagTime;
            this.includeUndefined = includeUndefined;
            this.includeDefined = includeDefined;
            this.includeDeleted = includeDeleted;
        }

        public Task<ComponentInfosDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The key here is "componentId" with a lower-case d, which differs from the
            // "componentID" key in GetListExt.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ListModifiedSince")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("componentId", componentId)
                                           .UrlParameter("tagDate", tagDate)
                                           .UrlParameter("tagTime", tagTime)
                                           .UrlParameter("includeUndefined", includeUndefined)
                                           .UrlParameter("includeDefined", includeDefined)
                                           .UrlParameter("includeDeleted", includeDeleted)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ComponentInfosDto>(cancellationToken);
        }
    }
}
