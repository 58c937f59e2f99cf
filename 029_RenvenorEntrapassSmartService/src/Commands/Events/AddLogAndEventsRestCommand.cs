/*
 * Posts one log entry as namespace-free XML to LogEventInfos/0 with the session key, ignores the
 * reply body and returns RestCommandResult.Ok when the server accepts it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Commands.Events
{
    /// <summary>
    /// Adds one entry to the server's log and events.
    /// </summary>
    internal class AddLogAndEventsRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly LogEventInfoDTO _log;
        private readonly Guid _sessionKey;

        public AddLogAndEventsRestCommand(LogEventInfoDTO log, Guid sessionKey)
        {
            _log = log;
            _sessionKey = sessionKey;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .ContentType("application/xml")
                .Endpoint("LogEventInfos")
                .Endpoint("0")
                .Post(SerializeWithoutNamespaces(_log))
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            // A fault report here carries the entry's Informations text as the request content,
            // read only when a fault is built.
            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => _log.Informations, response => RestCommandResult.Ok);
        }
    }
}
