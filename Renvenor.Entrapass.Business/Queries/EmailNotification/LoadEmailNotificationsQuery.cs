/*
 * Loads the e-mail notification list from IEmailNotificationService, using the operator's SdKey.
 * Each entry's ComponentID is kept in a new EmailNotificationInfo, and the other fields are
 * dropped. The response is cast to EmailNotificationsDTO, so the service must answer with that
 * type. A null Items array gives an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.EmailNotification
{
    /// <summary>
    /// The server's e-mail notifications (the components whose events are sent by e-mail); a server
    /// error comes as the error.
    /// </summary>
    public class LoadEmailNotificationsQuery
    {
        public LoadEmailNotificationsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IList<EmailNotificationInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IEmailNotificationService>().GetListOfEmailNotifications(Context.Operator.SdKey)
                .ErrorsAsExceptions()
                .Select(response => (IList<EmailNotificationInfo>)(((EmailNotificationsDTO)response).Items ?? new EmailNotificationDTO[0])
                    .Select(dto => new EmailNotificationInfo { ComponentID = dto.ComponentID }).ToList());
        }
    }
}
