/*
 * Runs a global operator search with a GET on GlobalFindOperator that carries the session key and
 * three list parameters, and reads the reply into GlobalFindOperatorsDto. The constructor only
 * stores the arguments, and ExecuteAsync passes them to the URL unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetGlobalFindOperatorCommandQuery : ICommandQuery<GlobalFindOperatorsDto>
    {
        private readonly string ListFilter;
        /// <summary>
        /// Held as a string rather than a number, so the caller formats the count that goes into
        /// the URL.
        /// </summary>
        private readonly string ListNumberToRead;
        private readonly string ListInfoFilter;

        public GetGlobalFindOperatorCommandQuery(string ListFilter, string ListNumberToRead, string ListInfoFilter)
        {
            this.ListFilter = ListFilter;
            this.ListNumberToRead = ListNumberToRead;
            this.ListInfoFilter = ListInfoFilter;
        }

        public Task<GlobalFindOperatorsDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // There is no Id step, so the search is selected only by its URL parameters.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("GlobalFindOperator")                
                .SessionKey(sessionKey)
                .UrlParameter("ListFilter",ListFilter)
                .UrlParameter("ListNumberToRead", ListNumberToRead)
                .UrlParameter("ListInfoFilter", ListInfoFilter)
                .Get()
                .ToQuery()
                .SendAsync<GlobalFindOperatorsDto>(cancellationToken);            
        }
    }
}
