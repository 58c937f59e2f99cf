/*
 * Lists reports. It sends a request on the "Reports" endpoint carrying just the session key and
 * returns the SendAsync task, typed as ArrayOfLightComponentOfReportDto, without awaiting it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetReportsCommandQuery : ICommandQuery<ArrayOfLightComponentOfReportDto>
    {

        public GetReportsCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfReportDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Because the method is not async, anything thrown while building the request reaches
            // the caller directly rather than through the task.
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("Reports")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfLightComponentOfReportDto>(cancellationToken);
        }
    }
}
