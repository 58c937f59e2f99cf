/*
 * Extended access rights as bit flags: every named member is its own power of two, so rights
 * combine with bitwise OR.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Flags; None is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum AccessExtendedRights
    {
        None = 0,
        AccessLevel = 1,
        Add = 2,
        AddRemoveTenants = 4,
        Advance = 8,
        CREATE = 16,
        Copy = 32,
        Delete = 64,
        DeletePersonCard = 128,
        Duplicate = 256,
        DutyCode = 512,
        Edit = 1024,
        EditANodeStructureItem = 2048,
        EditPersonCard = 4096,
        ExtendedRights2 = 8192,
        ExtendedRightsRead = 16384,
        Hidden = 32768,
        Modify = 65536,
        ModifySelected = 131072,
        New = 262144,
        OBJECT_ADD = 524288,
        OBJECT_DELETE = 1048576,
        OBJECT_EDIT = 2097152,
        Print = 4194304,
        Read = 8388608,
        ReadOnly = 16777216,
        UPDATE = 33554432,
        Update = 67108864,
        View = 134217728,
        ViewConnectedTenants = 268435456,
        WRITE = 536870912,
        /// <summary>
        /// Write is 2^30, the top bit a positive int can hold, so no further distinct flag fits
        /// this int-based enum.
        /// </summary>
        Write = 1073741824,
        /// <summary>
        /// Remove equals Delete (64) and Clone equals Duplicate (256), so each pair is one bit and
        /// the two names cannot be told apart.
        /// </summary>
        Remove = Delete,
        Clone = Duplicate
    }
}
