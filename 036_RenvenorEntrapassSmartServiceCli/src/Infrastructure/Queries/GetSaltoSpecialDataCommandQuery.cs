/*
 * Queries the SpecialData endpoint with a caller-chosen option and data string, and returns a
 * SpecialDataDto whose Result holds the server's answer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetSaltoSpecialDataCommandQuery : ICommandQuery<SpecialDataDto>
    {
        /// <summary>
        /// Both values are fixed when the object is constructed and are sent unchanged on every
        /// ExecuteAsync call.
        /// </summary>
        private readonly string option;
        private readonly string data;

        public GetSaltoSpecialDataCommandQuery(string option, string data)
        {
            this.option = option;
            this.data = data;
        }
        public Task<SpecialDataDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Option and Data are both added as URL parameters with no condition, so they are
            // included whatever they hold. The request is a GET with no body.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("SpecialData")
                .SessionKey(sessionKey)
                .UrlParameter("Option", option)
                .UrlParameter("Data", data)
                .Get()
                .ToQuery()
                .SendAsync<SpecialDataDto>(cancellationToken);
        }
    }
}
