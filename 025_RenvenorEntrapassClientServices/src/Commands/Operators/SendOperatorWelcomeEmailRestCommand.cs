/*
 * Triggers a welcome email for an operator by sending a body-less PUT to SendOperatorWelcomeEmail,
 * with the operator id and the email value as named parameters.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Operators
{
    public class SendOperatorWelcomeEmailRestCommand : BaseEntrapassRest
    {
        private readonly string operatorId;
        private readonly string webWelcomeEmail;
        private readonly Guid sdKey;

        /// <summary>
        /// Both strings are stored as given, with no check for null or empty before they are sent.
        /// </summary>
        internal SendOperatorWelcomeEmailRestCommand(Guid sdKey, string operatorId, string webWelcomeEmail)
        {
            this.sdKey = sdKey;
            this.operatorId = operatorId;
            this.webWelcomeEmail = webWelcomeEmail;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // The operator id travels in the OperatorID parameter, and the endpoint text itself
            // contains no placeholder for it.
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("SendOperatorWelcomeEmail", operatorId)
                .Put()
                .Param("OperatorID", operatorId)
                .Param("WebWelcomeEmail", webWelcomeEmail)
                .SessionKey(this.sdKey)
                .CatchExceptions()
                .NoBuiltinCache();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();

            // The reply body is not read, and an empty response is returned.
            return SelectResponse(query, qb.Uri.ToString(), 
                //
                // Request
                //
                () => string.Empty,
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
