/*
 * Declares two reads keyed by sdKey: an object description by its id, and a description query for
 * a given object id.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IObjectDescriptionsService
    {
        IAsyncData<IRestResponse> GetObjectDescriptionsById(Guid sdKey, string objectDescriptionId);

        IAsyncData<IRestResponse> GetDescriptionRestQuery(Guid sdKey, string objectId);
    }
}
