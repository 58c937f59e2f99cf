/*
 * Simple access rights as bit flags, each single member a separate power of two from 1 to 16384.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Flags; None is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum AccessSimpleRights
    {
        None = 0,
        ALL = 1,
        AccessDenied = 2,
        Allow = 4,
        Allowed = 8,
        Disable = 16,
        Enable = 32,
        Enabled = 64,
        Full = 128,
        Hidden = 256,
        NoAccess = 512,
        Normal = 1024,
        Read = 2048,
        ReadOnly = 4096,
        Total_Control = 8192,
        View = 16384,
        /// <summary>
        /// All ORs the fifteen single bits, 1 through 16384, giving 32767; it differs from ALL,
        /// which is only bit 1.
        /// </summary>
        All = ALL | AccessDenied | Allow | Allowed | Disable | Enable | Enabled | Full | Hidden | NoAccess | Normal | Read | ReadOnly | Total_Control | View
    }
}
