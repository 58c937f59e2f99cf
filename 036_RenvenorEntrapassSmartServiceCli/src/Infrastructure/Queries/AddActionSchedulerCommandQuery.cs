/*
 * Posts a caller-built XmlDocument to the ActionScheduler endpoint. The id is sent as an id URL
 * parameter rather than through Id as the account queries do. The response comes back as an
 * unparsed Stream, left for the caller to read.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddActionSchedulerCommandQuery : ICommandQuery<Stream>
    {
        private readonly string id;
        private readonly XmlDocument XML;

        public AddActionSchedulerCommandQuery(string id, XmlDocument XML)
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
                .PostXml(XML)
                .ToQuery()
                .SendAsync<Stream>(cancellationToken);
        }
    }
}
