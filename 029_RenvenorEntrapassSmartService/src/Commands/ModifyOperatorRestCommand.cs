/*
 * Sends one operator's record, serialized as XML, in a PUT to OperatorInfos followed by the
 * operator's Id, under a session key, and reads an int back from the response body. The
 * constructor sets the record's State to "Modified" before anything is serialized, so the body
 * always carries that state.
 */
using System;

using System.IO;
using System.Threading;
using System.Threading.Tasks;

using ApplicationFramework.Web;

using Indeed.Query;

using Renvenor.Entrapass.SmartService.Entities;


namespace Renvenor.Entrapass.SmartService.Commands
{
    internal class ModifyOperatorRestCommand : BaseEntrapassRest<int>
    {
        private readonly OperatorInfoDTO _operatorToModify;
        private readonly Guid _sessionKey;

        public ModifyOperatorRestCommand(OperatorInfoDTO operatorToModify, Guid sessionKey)
        {
            _operatorToModify = operatorToModify;
            _sessionKey = sessionKey;
            // Set once here, so every later Execute serializes the record with State "Modified".
            _operatorToModify.State = "Modified";
        }

        internal override Task<int> Execute(CancellationToken ct, string endPoint)
        {
            var body = SerializeWithoutNamespaces(_operatorToModify);
            // Path segments are OperatorInfos and then the Id, for example 42, and the built-in
            // cache is turned off for this write.
            var builder = QueryBuilder.Create(endPoint)
                .ContentType("application/xml")
                .Endpoint("OperatorInfos")
                .Endpoint(_operatorToModify.Id.ToString())
                .Put(body)
                .SessionKey(_sessionKey).NoBuiltinCache();
            var query = builder.ToQuery();

            return SelectResponse(query, builder.Uri.ToString(),
                () => string.Empty, response => DeserializeWithoutNamespaces<int,int>(response.Stream)
                );
        }
    }
}
