/*
 * Declares two reads, the keypad list and the keypad DLL, each keyed by sdKey and returned
 * asynchronously.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IKeyPadService
    {
        IAsyncData<IRestResponse> GetKeyPadList(Guid sdKey);

        IAsyncData<IRestResponse> GetKeyPadDll(Guid sdKey);
    }
}
