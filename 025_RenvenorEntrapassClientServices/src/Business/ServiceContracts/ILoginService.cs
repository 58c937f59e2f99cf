/*
 * Declares sign-in operations: Login and EmailPassword take no sdKey, unlike
 * TechnicianSelectAccount, which needs one to choose an account by string id.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ILoginService
    {
        IAsyncData<IRestResponse> Login(string login, string password);

        IAsyncData<IRestResponse> TechnicianSelectAccount(Guid sdKey, string accountId);

        IAsyncData<IRestResponse> EmailPassword(string email);
    }
}
