/*
 * Updates a holiday by PUTting its XML-serialized DTO, with State set to "Modified", to
 * Holidays/{ID}. The reply is ignored in favour of RestResponse.Empty.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Holidays
{
    internal class EditHolidayRestCommand : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        private readonly HolidayDTO holiday;

        internal EditHolidayRestCommand(Guid sdKey, HolidayDTO holiday)
        {
            this.sdKey = sdKey;
            this.holiday = holiday;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Must run before serializing so the PUT body reflects "Modified". The held DTO is
            // changed.
            holiday.State = "Modified";
            var stream = SerializeWithoutNamespaces(holiday);
            // The path id is the DTO's own ID, so a holiday with ID 2 is sent to Holidays/2.
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Holidays/{0}", holiday.ID)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            return SelectResponse(query, builder.Uri.ToString(), () => SerializeToStringWithoutNamespaces(holiday),
                response => RestResponse.Empty);
        }
    }
}
