/*
 * Selects which extra input fields, or which assign and unassign actions, to include, as bit flags
 * combined into one value.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    /// <summary>
    /// Flags; None is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum InputExtraFieldType
    {
        /// <summary>
        /// None and Standard are both 0, so they compare equal, and HasFlag with either returns
        /// true for any value.
        /// </summary>
        None = 0,
        Standard = 0,
        AssignArea = 1,
        AssignCard = 2,
        AssignDoor = 4,
        AssignInputAreaMembership = 8,
        AssignLift = 16,
        AssignOutput = 32,
        AssignReader = 64,
        ConnectionName = 128,
        ConnectionSiteId = 256,
        LocationFields = 512,
        State = 1024,
        UnassignArea = 2048,
        UnassignCard = 4096,
        UnassignDoor = 8192,
        UnassignInputAreaMembership = 16384,
        UnassignLift = 32768,
        UnassignOutput = 65536,
        UnassignReader = 131072,
        /// <summary>
        /// All joins the eighteen flags, 2^18 - 1 = 262143; for example, AssignDoor | UnassignDoor
        /// is 4 + 8192 = 8196.
        /// </summary>
        All = AssignArea | AssignCard | AssignDoor | AssignInputAreaMembership | AssignLift | AssignOutput | AssignReader | ConnectionName | ConnectionSiteId | LocationFields | State | UnassignArea | UnassignCard | UnassignDoor | UnassignInputAreaMembership | UnassignLift | UnassignOutput | UnassignReader
    }
}
