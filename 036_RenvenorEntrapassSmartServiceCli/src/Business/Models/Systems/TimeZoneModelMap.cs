/*
 * Turns the server's time zone list into TimeZoneModel items, each pairing an index with its name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    using Services.Queries.Systems;
    using System.Globalization;
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    public static class TimeZoneModelMap
    {
        public static IEnumerable<TimeZoneModel> ToModel(ArrayOfTimeZoneDto dto)
        {
            // The list is built eagerly with ToList, unlike the lazy Select in the other maps. A
            // null dto or a null Items throws here.
            return dto.Items.Select(ToModel).ToList();
        }

        public static TimeZoneModel ToModel(TimeZoneDto dto)
        {
            TimeZoneModel item =
                           new TimeZoneModel
                           {
                               Index = dto.TimeZoneIndex,
                               Name = dto.TimeZoneName,
                           };
            return item;
        }
    }
}
