/*
 * Declares the single operation that ends the session given by sdKey.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ILogoutService
    {
        IAsyncData<IRestResponse> Logout(Guid sdKey);
    }
}
