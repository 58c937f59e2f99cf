/*
 * Maps a controller type to its localized display name from the resource strings, falling back to
 * the enum's own text when the type has no resource entry.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class ControllerTypeExtensions
    {
        public static string GetTranslatedName(this KTTypes ktType)
        {
            switch (ktType)
            {
                case KTTypes.KT200: return SR.KT200;
                case KTTypes.KT300: return SR.KT300;
                case KTTypes.KT100: return SR.KT100;
                case KTTypes.KT_NCC: return SR.KT_NCC;
                case KTTypes.KT_IP: return SR.KT_IP;
                case KTTypes.KT400_KT4: return SR.KT400_KT4;
                case KTTypes.KTES: return SR.KTES;
                case KTTypes.KT401: return SR.KT401;
                case KTTypes.KT_Lite: return SR.KT_Lite;
                case KTTypes.KTONE: return SR.KTONE;
                case KTTypes.KTTWO: return SR.KTTWO;
                // Any value not listed returns Enum.ToString: the member name if it is defined, or
                // its number as text if it is not.
                default:
                    return ktType.ToString();
            }
        }
    }
}
