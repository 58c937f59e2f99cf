/*
 * Issues a GET to the IsMac endpoint with the session key and a languageBypassCode URL parameter,
 * and yields the reply read as a SmartLinkDataRowDto.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class IsMacCommandQuery : ICommandQuery<SmartLinkDataRowDto>
    {
        /// <summary>
        /// Stored exactly as passed in; neither the constructor nor ExecuteAsync checks it for null
        /// or empty before it reaches UrlParameter.
        /// </summary>
        private readonly string languageBypassCode;

        public IsMacCommandQuery(string languageBypassCode)
        {
            this.languageBypassCode = languageBypassCode;
        }

        public Task<SmartLinkDataRowDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("IsMac")
                .SessionKey(sessionKey)
                .UrlParameter("languageBypassCode", languageBypassCode)
                .Get()
                .ToQuery()
                .SendAsync<SmartLinkDataRowDto>(cancellationToken);
        }
    }
}
