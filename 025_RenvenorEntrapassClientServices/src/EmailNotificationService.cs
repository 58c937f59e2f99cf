/*
 * Forwards email notification reads and writes to the Entrapass REST API, using one request object
 * per call. Every method builds a fresh query or command from sdKey and its other arguments, calls
 * Execute with the endpoint address, and hands back the resulting IAsyncData<IRestResponse>
 * without reading it. Parsing the response and handling failures therefore fall to the caller. The
 * only shared piece is the apiEndpoint property, and the class holds no fields, so calls need no
 * particular order.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands.EmailNotification;
using Renvenor.Entrapass.Client.Services.Queries.EmailNotification;

// Entrapass Background Service Webclient implementation for the IEmailNotificationService

namespace Renvenor.Entrapass.Client.Services
{
    public class EmailNotificationService : IEmailNotificationService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint {
            // Read from ServerConfig on every access rather than cached, so each request uses
            // whatever address is configured at the moment it is built.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        #region Queries
        public IAsyncData<IRestResponse> GetListOfEmailNotifications(Guid sdKey)
        {
            GetListOfEmailNotificationsRestQuery query = new GetListOfEmailNotificationsRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetScheduleEmailNotification(Guid sdKey)
        {
            // Returns the whole schedule notification list for sdKey. Unlike the other lookups, it
            // takes no id to narrow the result.
            GetListOfScheduleEmailNotificationsRestQuery query = new GetListOfScheduleEmailNotificationsRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> FindIfEmailNotificationExists(Guid sdKey, string emailNotificationId)
        {
            // The id goes to the query as given, with no null or empty check here, so the answer
            // to whether the notification exists comes only from the response.
            FindIfEmailNotificationExistsRestQuery query = new FindIfEmailNotificationExistsRestQuery(sdKey, emailNotificationId);
            return query.Execute(apiEndpoint);
        }
        #endregion

        #region Commands

        public IAsyncData<IRestResponse> AddEmailNotification(Guid sdKey, EmailNotificationDTO en)
        {
            AddEmailNotificationRestCommand command = new AddEmailNotificationRestCommand(sdKey, en);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> EditEmailNotification(Guid sdKey, EmailNotificationDTO en)
        {
            EditEmailNotificationRestCommand command = new EditEmailNotificationRestCommand(sdKey, en);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> AddScheduleEmailNotification(Guid sdKey,
            ScheduleEmailNotificationDTO en)
        {
            AddScheduleEmailNotificationRestCommand command = new AddScheduleEmailNotificationRestCommand(sdKey, en);
            return command.Execute(apiEndpoint);
        }



        public IAsyncData<IRestResponse> EditScheduleEmailNotification(Guid sdKey, ScheduleEmailNotificationDTO en)
        {
            EditScheduleEmailNotificationRestCommand command = new EditScheduleEmailNotificationRestCommand(sdKey, en);
            return command.Execute(apiEndpoint);
        }


        /// <summary>
        /// The key here is a component id, not the notification id that
        /// FindIfEmailNotificationExists takes.
        /// </summary>
        public IAsyncData<IRestResponse> DeleteEmailNotificationByComponentId(Guid sdKey, string componentID)
        {
            DeleteEmailNotificationByComponentIdRestCommand command =
                new DeleteEmailNotificationByComponentIdRestCommand(sdKey, componentID);
            return command.Execute(apiEndpoint);
        }


        public IAsyncData<IRestResponse> DeleteScheduleEmailNotification(Guid sdKey, string id)
        {
            DeleteScheduleEmailNotificationRestCommand command = new DeleteScheduleEmailNotificationRestCommand(sdKey, id);
            return command.Execute(apiEndpoint);
        }


        public IAsyncData<IRestResponse> DeleteAllEmailNotifications(Guid sdKey)
        {
            // Only sdKey is passed, so no argument narrows this delete. Single removals go through
            // DeleteEmailNotificationByComponentId or DeleteScheduleEmailNotification instead.
            DeleteAllEmailNotificationsRestCommand command = new DeleteAllEmailNotificationsRestCommand(sdKey);
            return command.Execute(apiEndpoint);
        }

        #endregion

    }
}
