/*
 * Suspends supervision of an input for a while with a bodiless PUT to
 * InputNoSupervisionTemporarily. The integer id and the delay string go as query parameters, and
 * the result is RestResponse.Empty.
 */
using System;
using System.Globalization;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Inputs
{
    internal class InputNoSupervisionTemporarilyRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly int inputId;
        /// <summary>
        /// Forwarded verbatim as the "delay" parameter. Its format is not checked or converted
        /// here.
        /// </summary>
        private readonly string delay;

        internal InputNoSupervisionTemporarilyRestCommand(Guid sdKey, int inputId, string delay)
        {
            this.sdKey = sdKey;
            this.inputId = inputId;
            this.delay = delay;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("InputNoSupervisionTemporarily")
                .Put()
                .SessionKey(sdKey)
                .Param("id", inputId.ToString(CultureInfo.InvariantCulture))
                .Param("delay", delay)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The PUT carries no body, so the paired text is empty.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => RestResponse.Empty);
        }
    }
}
