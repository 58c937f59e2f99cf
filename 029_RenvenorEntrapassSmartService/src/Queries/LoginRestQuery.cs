/*
 * Sends the operator's login and password to the login endpoint and deserializes the reply into an
 * OperatorDTO. When encryption is on, both values are encrypted before sending. Of the queries
 * shown, only this one passes SmartServiceConfig.IntervalToTimeout to SelectResponse.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Web;
using Indeed.Query;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Queries
{
    internal class LoginRestQuery : BaseEntrapassRest<OperatorDTO>
    {
        private readonly string _login;
        private readonly string _password;
        /// <summary>
        /// Defaults to true in the constructor, so callers must opt out of encryption.
        /// </summary>
        private readonly bool _useEncryption;

        public LoginRestQuery(string login, string password, bool useEncryption = true)
        {
            _login = login;
            _password = password;
            _useEncryption = useEncryption;
        }

        internal override Task<OperatorDTO> Execute(CancellationToken ct, string endPoint)
        {
            var queryBuilder = QueryBuilder.Create(endPoint).Endpoint("login");
            // The password is the key for both values. The username is lowercased only on the
            // encrypted path: "Admin" becomes Encrypt("admin", password), but "Admin" is sent as
            // is when encryption is off.
            var login = _useEncryption ? EncryptionHelper.Encrypt(_login.ToLower(), _password) : _login;
            var password = _useEncryption ? EncryptionHelper.Encrypt(_password, _password) : _password;

            var baseQueryBuilder = queryBuilder
                .Param("username", login)
                .Param("password", password)
                .Param("SourceId", "SILVERLIGHT")
                .Param("encrypted", "1", () => _useEncryption)
                .NoBuiltinCache()
                .CatchExceptions();

            var query = baseQueryBuilder.ToQuery();
            var deserializeFunc = new Func<QueryResponse, OperatorDTO>(r => DeserializeWithoutNamespaces<OperatorDTO, OperatorDTO>(r.Stream));
            return SelectResponse(query, baseQueryBuilder.Uri.ToString(), () => string.Empty, deserializeFunc, SmartServiceConfig.IntervalToTimeout);
        }
    }
}
