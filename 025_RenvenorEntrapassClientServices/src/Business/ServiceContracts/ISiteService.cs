/*
 * Declares site operations: fetch, add, update and delete a site, load and update connection
 * labels, and fetch the data root. Label updates send the whole ArrayOfConnectionLabelDTO in one
 * call.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ISiteService
    {
        IAsyncData<IRestResponse> GetSiteById(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> AddSite(Guid sdKey, SiteDTO s);

        IAsyncData<IRestResponse> UpdateSite(Guid sdKey, SiteDTO s);

        IAsyncData<IRestResponse> DeleteSite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> LoadConnectionCustomLabels(Guid sdKey);

        IAsyncData<IRestResponse> UpdateConnectionLabelsCommand(Guid sdKey, ArrayOfConnectionLabelDTO labels);

        IAsyncData<IRestResponse> GetDataRoot(Guid sdKey);
    }
}
