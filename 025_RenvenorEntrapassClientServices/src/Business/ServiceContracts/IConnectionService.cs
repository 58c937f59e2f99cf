/*
 * Contract with one call that lists sites for sdKey, given parentId and fields strings.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IConnectionService
    {
        IAsyncData<IRestResponse> GetListOfSites(Guid sdKey, string parentId, string fields);
    }
}
