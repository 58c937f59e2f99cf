/*
 * Packs a SmartlinkLogAndEvent entity into the service's log-event DTO, where the log description
 * becomes the DTO's Informations text, and a null entity maps to null. Reading a DTO back into the
 * entity throws NotSupportedException.
 */
using ApplicationFramework.EntityMapping;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class SmartlinkLogAndEventMapper : IEntityMapper<LogEventInfoDTO, SmartlinkLogAndEvent>
    {
        #region Implementation of IEntityMapper<SmartlinkLogAndEvent,LogEventInfoDTO>

        public SmartlinkLogAndEvent Convert(LogEventInfoDTO obj)
        {
            throw new System.NotSupportedException();
        }

        public LogEventInfoDTO ConvertBack(SmartlinkLogAndEvent obj)
        {
            if (obj == null)
                return null;

            LogEventInfoDTO dto = new LogEventInfoDTO()
            {
                Informations = obj.LogDescription
            };

            return dto;
        }
        #endregion
    }
}
