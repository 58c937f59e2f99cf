/*
 * Lists partitions. It sends a request on the "Partitions" endpoint with just the session key and
 * returns the SendAsync task, typed as ArrayOfLightComponentOfPartitionDto, without awaiting it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetPartitionsCommandQuery : ICommandQuery<ArrayOfLightComponentOfPartitionDto>
    {

        public GetPartitionsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfPartitionDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // A null system throws NullReferenceException here, directly to the caller, because
            // the method is not async and no task exists yet.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Partitions")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfLightComponentOfPartitionDto>(cancellationToken);
        }
    }
}
