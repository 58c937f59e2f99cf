/*
 * Posts an operator as namespace-free XML to OperatorInfos/0 with the session key and reads the
 * reply body as an XML integer; server faults and failures surface through SelectResponse.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Commands
{
    /// <summary>
    /// Creates an operator; the reply is the new operator's id.
    /// </summary>
    internal class AddOperatorRestCommand : BaseEntrapassRest<int>
    {
        private readonly OperatorInfoDTO _operatorToAdd;
        private readonly Guid _sessionKey;

        public AddOperatorRestCommand(OperatorInfoDTO operatorToAdd, Guid sessionKey)
        {
            _operatorToAdd = operatorToAdd;
            _sessionKey = sessionKey;
            // The constructor marks the passed DTO itself as Added, so the caller's object is
            // changed before the command runs.
            _operatorToAdd.State = "Added";
        }

        internal override Task<int> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .ContentType("application/xml")
                .Endpoint("OperatorInfos")
                .Endpoint("0")
                .Post(SerializeWithoutNamespaces(_operatorToAdd))
                .SessionKey(_sessionKey)
                .NoBuiltinCache()
                .CatchExceptions();

            // Fault reports from this call carry no request text.
            return SelectResponse(builder.ToQuery(), builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<int, int>(response.Stream));
        }
    }
}
