/*
 * Lists the command info records for a session from the AsyncCommandInfos endpoint. The session
 * key passed to the constructor becomes the sdKey parameter. The response is read as an
 * AsyncCommandInfosArrayDTO, whose Items become the result.
 */
namespace Renvenor.Entrapass.SmartService.Queries.Ldap
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Entities;
    using Entities.Arrays;

    using ApplicationFramework.Web;

    using Indeed.Query;

    internal class LdapAsyncCommandsRestQuery : BaseEntrapassRest<AsyncCommandInfoDTO[]>
    {
        /// <summary>
        /// Set once in the constructor and reused on every Execute call.
        /// </summary>
        private readonly Guid _sessionKey;

        public LdapAsyncCommandsRestQuery(Guid sessionKey)
        {
            _sessionKey = sessionKey;
        }

        internal override Task<AsyncCommandInfoDTO[]> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                                      .Endpoint("AsyncCommandInfos")
                                      .SessionKey(_sessionKey)
                                      .NoBuiltinCache()
                                      .CatchExceptions();

            var query = builder.ToQuery();

            return SelectResponse(
                query, 
                builder.Uri.ToString(),
                () => string.Empty,
                response =>
                    {
                        var result = DeserializeWithoutNamespaces<AsyncCommandInfosArrayDTO, AsyncCommandInfosArrayDTO>(response.Stream);

                        // The wrapper itself is not returned; callers get just its Items array.
                        return result.Items;
                    });
        }
    }
}
