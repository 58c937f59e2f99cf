/*
 * Obsolete controller model codes; the attribute's true argument makes any use a compile error,
 * pointing to KtType instead.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    [Obsolete("Use Renvenor.Entrapass.SmartService.Client.Business.Models.KtType", true)]
    public enum KTType
    {
        KT200 = 0,
        KT300 = 1,
        KT100 = 2,
        KT400 = 5,
        DoorEntry = 6,
        KT400V1 = 7,
        KTLite = 8,
        KT1 = 9
    }
}
