/*
 * Deletes the operator with the given numeric id through a DELETE on OperatorInfos/{id} with the
 * session key; any answer below 400 gives RestCommandResult.Ok and the body is ignored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;

namespace Renvenor.Entrapass.SmartService.Commands
{
    internal class DeleteOperatorRestCommand : BaseEntrapassRest<RestCommandResult>
    {
        private readonly int _idOperator;
        private readonly Guid _sessionKey;

        public DeleteOperatorRestCommand(int idOperator, Guid sessionKey)
        {
            _idOperator = idOperator;
            _sessionKey = sessionKey;
        }

        internal override Task<RestCommandResult> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorInfos/{0}", _idOperator)
                .Delete()
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty, response => RestCommandResult.Ok);
        }
    }
}
