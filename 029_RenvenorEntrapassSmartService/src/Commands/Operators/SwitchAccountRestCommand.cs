/*
 * Switches the session behind the session key to another account with a body-less PUT to
 * SwitchAccount that carries an accountID parameter, and deserializes the XML response into an
 * AccountSettingsDTO.
 */
using System;

using System.Threading;

using System.Threading.Tasks;
using ApplicationFramework.Web;
using Indeed.Query;

using Renvenor.Entrapass.SmartService.Entities;


namespace Renvenor.Entrapass.SmartService.Commands.Operators
{
    internal class SwitchAccountRestCommand : BaseEntrapassRest<AccountSettingsDTO>
    {
        private readonly string _accountId;
        private readonly Guid _sdKey;

        public SwitchAccountRestCommand(int accountId, Guid sdKey)
        {
            // Converted to text once, because the value is only used as a request parameter; for
            // example, 7 becomes "7".
            _accountId = accountId.ToString();
            _sdKey = sdKey;
        }

        internal override Task<AccountSettingsDTO> Execute(CancellationToken ct, string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("SwitchAccount")
                .Put()
                .SessionKey(_sdKey)
                .Param("accountID", _accountId)
                .NoBuiltinCache();
            var query = builder.ToQuery();

            return SelectResponse(query, builder.Uri.ToString(),
                () => string.Empty, response => DeserializeWithoutNamespaces<AccountSettingsDTO,AccountSettingsDTO>(response.Stream));
        }
    }
}
