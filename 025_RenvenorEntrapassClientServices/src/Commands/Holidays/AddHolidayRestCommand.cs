/*
 * Adds a holiday by POSTing the XML-serialized DTO to Holidays/0 with the session key. The reply
 * stream is deserialized with int type arguments and wrapped.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Holidays
{
    internal class AddHolidayRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly HolidayDTO holiday;

        internal AddHolidayRestCommand(Guid sdKey, HolidayDTO holiday)
        {
            this.sdKey = sdKey;
            this.holiday = holiday;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Written on the held DTO before serialization so that the posted XML carries "Added".
            holiday.State = "Added";
            var stream = SerializeWithoutNamespaces(holiday);
            var builder = QueryBuilder.Create(endPoint)
                .Endpoint("Holidays/0")
                .ContentType("application/xml")
                .Post(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // The body text paired with the URI is produced by a second serialization of the same,
            // already marked DTO.
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(holiday),
                response => RestResponse.Wrap(DeserializeWithoutNamespaces<int, int>(response.Stream)));
        }
    }
}
