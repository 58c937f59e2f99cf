/*
 * Fetches event rows for one session from the EventsAndStayAlive endpoint. Execute builds the
 * request from the given base, adds the session key as the sdKey parameter, and hands the query to
 * SelectResponse. The parser given to SelectResponse reads the array wrapper XML and returns its
 * rows.
 */
namespace Renvenor.Entrapass.SmartService.Queries.Events
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Entities;
    using ApplicationFramework.Web;
    using Indeed.Query;

    internal class GetEventsAndStayAliveRestQuery : BaseEntrapassRest<SmartLinkDataRowDTO[]>
    {
        /// <summary>
        /// Fixed at construction, so each instance queries for one session only.
        /// </summary>
        readonly Guid _sessionKey;

        public GetEventsAndStayAliveRestQuery(Guid sessionKey)
        {
            _sessionKey = sessionKey;
        }

        internal override Task<SmartLinkDataRowDTO[]> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                                      .Endpoint("EventsAndStayAlive")
                                      .SessionKey(_sessionKey)
                                      .NoBuiltinCache()
                                      .CatchExceptions();

            var query = builder.ToQuery();

            return SelectResponse(query,
                                    builder.Uri.ToString(),
                                    () => string.Empty,
                                    response =>
                                    {
                                        var result =
                                            DeserializeWithoutNamespaces<ArrayOfSmartLinkDataRowDTO,
                                                                            ArrayOfSmartLinkDataRowDTO>(response.Stream);

                                        // The wrapper is unwrapped so callers receive the row
                                        // array itself.
                                        return result.Items;
                                    });
        }
    }
}
