/*
 * Lets callers choose which extra elevator fields to include by combining bit flags into one
 * value.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    /// <summary>
    /// Flags; Standard is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum ElevatorExtraFieldType
    {
        Standard = 0,
        /// <summary>
        /// Each member is its own power of two, so flags combine without clashing: Description1 |
        /// Status is 4 + 32768 = 32772.
        /// </summary>
        CommissioningState = 1,
        ControllerId = 2,
        Description1 = 4,
        Description2 = 8,
        DoorContactId = 16,
        DoorNumber = 32,
        ElevatorCab = 64,
        ElevatorGroup1Id = 128,
        ElevatorGroup2Id = 256,
        ElevatorUnlock1Id = 512,
        ElevatorUnlock2Id = 1024,
        KtType = 2048,
        Relays = 4096,
        RexContactId = 8192,
        SiteId = 16384,
        Status = 32768,
        SubType = 65536,
        /// <summary>
        /// All joins the seventeen flags, 2^17 - 1 = 131071, so any new member must also be added
        /// here.
        /// </summary>
        All = CommissioningState | ControllerId | Description1 | Description2 | DoorContactId | DoorNumber | ElevatorCab | ElevatorGroup1Id | ElevatorGroup2Id | ElevatorUnlock1Id | ElevatorUnlock2Id | KtType | Relays | RexContactId | SiteId | Status | SubType
    }
}
