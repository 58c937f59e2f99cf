/*
 * Fetches one holiday by id from Holidays/{0} and deserializes the stream as a HolidayDTO. The
 * request goes through the same builder chain as the other queries: path, session key,
 * NoBuiltinCache, CatchExceptions, then a trace before ToQuery.
 */
using System;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Holidays
{
    internal class GetHolidayByIdRestQuery : BaseEntrapassRest
    {
        private readonly Guid sdKey;
        /// <summary>
        /// Inserted as the {0} argument, so an id of 9 gives Holidays/9.
        /// </summary>
        private readonly string holidayId;

        internal GetHolidayByIdRestQuery(Guid sdKey, string holidayId)
        {
            this.sdKey = sdKey;
            this.holidayId = holidayId;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("Holidays/{0}", holidayId)
                .SessionKey(sdKey)
                .NoBuiltinCache()
                .CatchExceptions();
            Tracer.Write(builder);
            var query = builder.ToQuery();
            // As in the other single-item lookups, the lambda returns the DTO without
            // RestResponse.Wrap.
            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,
                response => DeserializeWithoutNamespaces<HolidayDTO, HolidayDTO>(response.Stream));
        }
    }
}
