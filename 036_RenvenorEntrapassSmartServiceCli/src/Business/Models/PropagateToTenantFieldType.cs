/*
 * Byte-sized flags naming which fields propagate to a tenant; the seven bits together give at most
 * 127.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [Flags]
    public enum PropagateToTenantFieldType : byte
    {
        None = 0,
        Name = 1,
        State = 2,
        Trace = 4,
        ExtendedDelay = 8,
        StartDate = 16,
        UsingEndDate = 32,
        EndDate = 64,
    }
}
