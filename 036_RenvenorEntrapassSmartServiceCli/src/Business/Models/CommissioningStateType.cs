/*
 * Commissioning states as bit flags, with composites grouping not-commissioned and failed states
 * for mask tests; Unknown is -1, so it has every bit set.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    [Flags]
    public enum CommissioningStateType
    {
        Unknown = -1,
        None = 1,
        Requested = 2,
        NotDone = 4,
        Passed = 8,
        Failed = 16,
        Mixed = 32,
        NotCommissioned = None | Requested | NotDone,//7
        FailedCommissioning = Failed | Mixed,//48
    }
}
