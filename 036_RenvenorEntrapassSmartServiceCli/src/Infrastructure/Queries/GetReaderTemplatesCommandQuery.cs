/*
 * Lists reader templates. It sends a request on "ReaderTemplates" with only the session key and
 * returns the SendAsync task, typed as ArrayOfLightComponentOfReaderTemplateDto, without awaiting
 * it.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class GetReaderTemplatesCommandQuery : ICommandQuery<ArrayOfLightComponentOfReaderTemplateDto>
    {

        /// <summary>
        /// Keeps no state, so one instance can serve any number of calls across systems and
        /// sessions.
        /// </summary>
        public GetReaderTemplatesCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfReaderTemplateDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            var queryBuilder = QueryBuilder.Create(system.Uri)
                                           .Endpoint("ReaderTemplates")
                                           .SessionKey(sessionKey)
                                           .Get();

            return queryBuilder.ToQuery().SendAsync<ArrayOfLightComponentOfReaderTemplateDto>(cancellationToken);
        }
    }
}
