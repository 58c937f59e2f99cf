/*
 * Permission bit flags combined with OR; All is the union of the seven rights, value 127.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [Flags]
    public enum RightType
    {
        None = 0,
        Read = 1,
        New = 2,
        Save = 4,
        SaveAs = 8,
        Delete = 16,
        Print = 32,
        Link = 64,

        All = Read | New | Save | SaveAs | Delete | Print | Link
    }
}
