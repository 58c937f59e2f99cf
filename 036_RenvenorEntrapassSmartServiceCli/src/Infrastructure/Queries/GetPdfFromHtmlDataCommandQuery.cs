/*
 * Sends raw HTML bytes in a POST to GetPdf under a base URI with "pdf" appended, and returns the
 * server's reply as a string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetPdfFromHtmlDataCommandQuery : ICommandQuery<string>
    {
        private readonly byte[] htmlData;

        public GetPdfFromHtmlDataCommandQuery(byte[] htmlData)
        {
            this.htmlData = htmlData;
        }

        public Task<string> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(new Uri(system.Uri?.ToString()+"pdf"))
                    .Endpoint("GetPdf")
                    .SessionKey(sessionKey)
                    .Post(new System.IO.MemoryStream(htmlData))
                    .ToQuery()
                    .SendAsync<string>(cancellationToken);
        }
    }
}
