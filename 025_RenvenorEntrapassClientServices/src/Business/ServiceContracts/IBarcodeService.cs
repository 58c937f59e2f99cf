/*
 * Contract whose single call fetches the barcode list for sdKey as a raw IRestResponse.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IBarcodeService
    {
        IAsyncData<IRestResponse> GetBarcodeList(Guid sdKey);
    }
}
