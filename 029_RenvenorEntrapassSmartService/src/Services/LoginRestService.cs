/*
 * Signs an operator in and out and switches the session's active account through REST calls. Login
 * and SwitchAccount go through the base Query, which pairs a DTO type with the entity handed back
 * to the caller. Logout goes through Command and returns a plain Task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Commands;
using Renvenor.Entrapass.SmartService.Commands.Operators;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Queries;

namespace Renvenor.Entrapass.SmartService.Services
{
    using ApplicationFramework.EntityMapping;
    using Client.Web.Services;
    using ApplicationFramework.Web;

    public class LoginRestService : RestServiceBase, ILoginRestService
    {
        public LoginRestService(IEntityMapperService entityMapsService, IQueryStatusPusher queryStatusPusher)
            : base(entityMapsService, queryStatusPusher)
        {
        }

        /// <summary>
        /// useEncryption defaults to true and is passed unchanged to the query.
        /// </summary>
        public Task<Operator> Login(CancellationToken ct, string login, string password, bool useEncryption = true)
        {
            return Query<OperatorDTO, Operator>(() => new LoginRestQuery(login, password, useEncryption).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task Logout(CancellationToken ct, Guid sessionKey)
        {
            return Command(() => new LogoutRestCommand(sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }

        public Task<AccountSettings> SwitchAccount(CancellationToken ct, int accountId, Guid sessionKey)
        {
             // Uses a command class but routes it through Query, so the reply is mapped from
             // AccountSettingsDTO to AccountSettings.
             return Query<AccountSettingsDTO, AccountSettings>(() => new SwitchAccountRestCommand(accountId, sessionKey).Execute(ct, SmartServiceConfig.Endpoint));
        }
    }
}
