/*
 * Declares a single read of reader drivers for a given controller type id string.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IReaderDriverService
    {
        IAsyncData<IRestResponse> GetReaderDrivers(Guid sdKey, string controllerTypeId);
    }
}
