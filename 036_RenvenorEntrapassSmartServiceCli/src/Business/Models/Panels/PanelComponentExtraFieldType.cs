/*
 * Combinable flags: Standard is zero and the rest are powers of two, so Partition | Zone gives 10.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    [Flags]
    public enum PanelComponentExtraFieldType
    {
        Standard = 0,
        PanelTypeAndNumber = 1,
        Partition = 2,
        VirtualKeypad = 4,
        Zone = 8
    }
}
