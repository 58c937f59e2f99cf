/*
 * Converts DoorAccessType values to and from their names, matching names without regard to case
 * and falling back to Entry.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public static class DoorAccessTypeExtension
    {
        /// <summary>
        /// Enums already have an instance ToString, so a call written type.ToString() binds to that
        /// one; this method runs only when called as DoorAccessTypeExtension.ToString(type).
        /// Enum.GetName returns null for a value that has no defined name.
        /// </summary>
        public static string ToString(this DoorAccessType type)
        {
            return Enum.GetName(typeof(DoorAccessType), type);
        }

        /// <summary>
        /// Only Entry, Exit and Access match, in any case: "EXIT" gives Exit, while null, empty or
        /// "out" all give Entry.
        /// </summary>
        public static DoorAccessType FromString(string stringType)
        {
            if ("Entry".Equals(stringType, StringComparison.OrdinalIgnoreCase))
            {
                return DoorAccessType.Entry;
            }
            if ("Exit".Equals(stringType, StringComparison.OrdinalIgnoreCase))
            {
                return DoorAccessType.Exit;
            }
            if ("Access".Equals(stringType, StringComparison.OrdinalIgnoreCase))
            {
                return DoorAccessType.Access;
            }

            return DoorAccessType.Entry;
        }
    }
}
