/*
 * Calls the Logout endpoint with the session key, with no verb or body set here, and gives
 * RestCommandResult.Ok for any answer below 400.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;

namespace Renvenor.Entrapass.SmartService.Commands
{
    /// <summary>
    /// Ends the server session of the session key.
    /// </summary>
    internal class LogoutRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly Guid _sessionKey;

        public LogoutRestCommand(Guid sessionKey)
        {
            _sessionKey = sessionKey;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Logout")
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            // An error answer or a failed call still throws through SelectResponse, so a caller
            // learns of a failed logout.
            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty, response => RestCommandResult.Ok);
        }
    }
}
