/*
 * Declares a single read, the system logo, for the session given by sdKey.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ISystemService
    {
        IAsyncData<IRestResponse> GetSystemLogo(Guid sdKey);
    }
}
