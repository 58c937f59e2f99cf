/*
 * Reads a SmartLink data row into an EntrapassSystemInfo by looking up named items. The connection
 * name and both versions are copied as strings, the system name is parsed into a SystemType, and a
 * null row gives null.
 */
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Rest;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class ServiceInfoMapper : IEntityMapper<SmartLinkDataRowDTO, EntrapassSystemInfo>
    {
        public EntrapassSystemInfo Convert(SmartLinkDataRowDTO obj)
        {
            if (obj == null)
                return null;

            // IsMac is true only for the exact, case-sensitive text YES. SystemType.Unknown is the
            // fallback passed to ToEnum.
            EntrapassSystemInfo info = new EntrapassSystemInfo()
            {
                IsMac = obj.GetItemValue("ISMAC") == 
                        "YES",
                ConnectionName = obj.GetItemValue("CONNECTIONNAME"),
                SmartLinkVersion = obj.GetItemValue("SMARTLINKVERSION"),
                SmartServiceVersion = obj.GetItemValue("SMARTSERVICEVERSION"),
                SystemType = obj.GetItemValue("SYSTEMNAME").ToEnum(SystemType.Unknown)
            };

            return info;
        }

        public SmartLinkDataRowDTO ConvertBack(EntrapassSystemInfo obj)
        {
            throw new System.NotImplementedException();
        }
    }
}
