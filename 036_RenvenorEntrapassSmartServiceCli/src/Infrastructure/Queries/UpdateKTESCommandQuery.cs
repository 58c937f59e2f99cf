/*
 * Updates one KTES record by sending the held KTESDto as XML in a PUT to the KTES endpoint for the
 * given id, with the session key, and reading the reply as a ServiceCommandResultDto.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class UpdateKTESCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        private readonly KTESDto ktes;

        public UpdateKTESCommandQuery(string id, KTESDto ktes)
        {
            this.id = id;

            this.ktes = ktes;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The id selects the record and the body carries its new fields; both are fixed at
            // construction, so one instance always updates the same record.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTES")
                .Id(this.id)
                .SessionKey(sessionKey)
                .PutXml(this.ktes)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
