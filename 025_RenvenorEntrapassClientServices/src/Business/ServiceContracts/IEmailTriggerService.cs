/*
 * Contract for email triggers: get and delete take a trigger id, while add and edit send an
 * EmailTriggerDTO.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IEmailTriggerService
    {
        IAsyncData<IRestResponse> GetEmailTriggerById(Guid sdKey, string emailTriggerId);

        IAsyncData<IRestResponse> AddEmailTrigger(Guid sdKey, EmailTriggerDTO h);

        IAsyncData<IRestResponse> EditEmailTrigger(Guid sdKey, EmailTriggerDTO h);

        IAsyncData<IRestResponse> DeleteEmailTrigger(Guid sdKey, string emailTriggerId);
    }
}
