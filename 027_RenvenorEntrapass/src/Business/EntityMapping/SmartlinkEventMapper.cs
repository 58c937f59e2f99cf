/*
 * Turns a SmartLink data row into a SmartlinkEvent by reading its NOTIFICATION item as a
 * SmartLinkNotificationType, with Unknown passed to ToEnum as the fallback. A null row returns
 * null before any item is looked up.
 */
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Extensions;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Rest;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class SmartlinkEventMapper : IEntityMapper<SmartLinkDataRowDTO, SmartlinkEvent>
    {
        public SmartlinkEvent Convert(SmartLinkDataRowDTO obj)
        {
            if (obj == null)
                return null;

            SmartlinkEvent smartlinkEvent = new SmartlinkEvent()
            {
                Notification = obj.GetItemValue("NOTIFICATION").ToEnum(SmartLinkNotificationType.Unknown)
            };

            return smartlinkEvent;
        }

        public SmartLinkDataRowDTO ConvertBack(SmartlinkEvent obj)
        {
            throw new System.NotImplementedException();
        }
    }
}
