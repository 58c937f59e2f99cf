/*
 * Copies log event records between LogEventInfoDto and LogEventInfoModel in both directions, field
 * for field. Severity is the only value that changes type on the way.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Events;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    public static class LogEventInfoModelsMap
    {
        /// <summary>
        /// Severity passes through two explicit casts, first to EventSeverityType and then to
        /// EventSeverity, so its result depends on the conversions those types define. Every other
        /// field is assigned unchanged, and a null dto throws.
        /// </summary>
        public static LogEventInfoModel ToModel(LogEventInfoDto dto)
        {
            return new LogEventInfoModel
            {
                Id = dto.Id,
                State = dto.State,
                Informations = dto.Informations,
                Severity = (EventSeverity)(EventSeverityType)dto.Severity,
                Event = dto.Event,
                Param1 = dto.Param1,
                Refer1 = dto.Refer1,
                Param2 = dto.Param2,
                Refer2 = dto.Refer2,
                Param3 = dto.Param3,
                Refer3 = dto.Refer3,
                Param4 = dto.Param4,
                Refer4 = dto.Refer4
            };
        }

        /// <summary>
        /// This is the reverse of ToModel. Severity is cast to EventSeverityType and then, through
        /// that type's conversion, into EnumIntSerializer&lt;EventSeverityType&gt;, which is the
        /// value the DTO field receives. A null model throws.
        /// </summary>
        public static LogEventInfoDto ToDto(LogEventInfoModel model)
        {
            return new LogEventInfoDto
            {
                Id = model.Id,
                State = model.State,
                Informations = model.Informations,
                Severity = (Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers.EnumIntSerializer<Renvenor.Entrapass.SmartService.Client.Business.Models.Events.EventSeverityType>)(Renvenor.Entrapass.SmartService.Client.Business.Models.Events.EventSeverityType)model.Severity,
                Event = model.Event,
                Param1 = model.Param1,
                Refer1 = model.Refer1,
                Param2 = model.Param2,
                Refer2 = model.Refer2,
                Param3 = model.Param3,
                Refer3 = model.Refer3,
                Param4 = model.Param4,
                Refer4 = model.Refer4
            };
        }
    }
}
