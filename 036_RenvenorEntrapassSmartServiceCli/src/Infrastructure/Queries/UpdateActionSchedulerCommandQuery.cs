/*
 * PUTs a caller-built XmlDocument to ActionScheduler with the id as a URL parameter, like
 * AddActionSchedulerCommandQuery but with PutXml instead of PostXml, and returns the raw response
 * Stream. The document is held by reference, so edits made before ExecuteAsync runs are included
 * in what is sent.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateActionSchedulerCommandQuery : ICommandQuery<Stream>
    {
        private readonly string id;
        private readonly XmlDocument XML;

        public UpdateActionSchedulerCommandQuery(string id, XmlDocument XML)
        {
            this.id = id;
            this.XML = XML;
        }

        public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ActionScheduler")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .PutXml(XML)
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
