/*
 * Fetches reader drivers for one KTType. The integer from the constructor is sent as the "KTType"
 * URL parameter on the "ReaderDrivers" endpoint, and the reply is read as ReaderDriversDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetReaderDriverCommandQuery : ICommandQuery<ReaderDriversDto>
    {
        /// <summary>
        /// The upper-case field has the same name as the constructor parameter, so the assignment
        /// relies on this. to reach the field.
        /// </summary>
        private readonly int KTType;

        public GetReaderDriverCommandQuery(int KTType)
        {
            this.KTType = KTType;
        }

        public Task<ReaderDriversDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ReaderDrivers")
                                           .SessionKey(sessionKey)
                                           .UrlParameter("KTType", KTType)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ReaderDriversDto>(cancellationToken);
        }
    }
}
