/*
 * Contract to fetch events and event descriptions, with primaryOnly and componentType as strings.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IEventsService
    {
        IAsyncData<IRestResponse> GetEvents(Guid sdKey);

        IAsyncData<IRestResponse> GetEventDecription(Guid sdKey, string primaryOnly, string componentType);
    }
}
