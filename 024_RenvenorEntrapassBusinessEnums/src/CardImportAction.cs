/*
 * Bit flags that can be combined, so Add | Update is 5 and None (0) means no action.
 */
using System;

namespace Renvenor.Entrapass.Business.Enums
{
    [Flags]
    public enum CardImportAction
    {
        None = 0,
        Add = 0x01,
        Delete = 0x02,
        Update = 0x04,
    }
}
