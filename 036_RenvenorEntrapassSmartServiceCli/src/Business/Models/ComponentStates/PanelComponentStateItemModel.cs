/*
 * Reads panel component state from the inherited Properties dictionary on every access and turns
 * the numeric state into text, choosing a lookup by component type. Zone and partition states use
 * the two static tables and fall back to the enum's name for numbers not in them. Keypads take
 * their text from a separate property. Other types, or a missing state, give an empty string. The
 * typed zone and partition getters return the raw number cast to an enum, or null when the type
 * does not match.
 */
using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    public class PanelComponentStateItemModel : ComponentStateItemModel
    {
        /// <summary>
        /// Keys are zone state numbers and values are the display text; the table is static and
        /// shared by every instance.
        /// </summary>
        public static readonly Dictionary<int, string> PanelComponentStateDescriptorForZoneType = new Dictionary<int, string>()
        {
            { 1, "Unknown"}
           , { 2, "Close"}
           , { 3, "Alarm"}
           , { 4, "Tamper"}
           , { 5, "Fault"}
           , { 6, "Open"}
           , { 7, "Bypassed"}
           , { 8, "Trouble"}
           , { 9, "Omitted"}
           , { 10, "Alarm in Memory"}
        };

        /// <summary>
        /// Same lookup for partitions, keyed by partition state number.
        /// </summary>
        public static readonly Dictionary<int, string> PanelComponentStateDescriptorForPartitionType = new Dictionary<int, string>()
        {
            { 1, "Unknown"}
           , { 2, "Not Ready"}
           , { 3, "Ready"}
           , { 4, "Exit delay in progress"}
           , { 5, "Entry delay in progress"}
           , { 6, "Armed"}
           , { 7, "In Alarm"}
           , { 8, "In Alarm (disarmed)"}
           , { 9, "Armed stay"}
           , { 10, "Armed stay zero delay"}
           , { 11, "Armed away zero delay"}
        };

        public int PanelComponentImageStateId => Properties.GetValueOrDefault("PANELCOMPONENTIMAGESTATEID").ToInt32();

        public bool PanelComponentConnected => Properties.GetValueOrDefault("PANELCOMPONENTCONNECTED").ToBoolean();

        public bool PanelComponentCommState => Properties.GetValueOrDefault("PANELCOMPONENTCOMMSTATE").ToBoolean();

        /// <summary>
        /// Returns null when ToNullableInt32 yields no value; otherwise the number is cast without
        /// a range check.
        /// </summary>
        public PanelComponentTypeEnum? PanelComponentType
        {
            get
            {
                var panelComponentTypeValue = Properties.GetValueOrDefault("PANELCOMPONENTTYPE").ToNullableInt32();
                if (!panelComponentTypeValue.HasValue)
                    return null;

                return (PanelComponentTypeEnum)panelComponentTypeValue;
            }
        }

        public int? PanelComponentState => Properties.GetValueOrDefault("PANELCOMPONENTSTATE").ToNullableInt32();

        public string PanelComponentStateDescription
        {
            get
            {
                // A missing state gives an empty string before the component type is checked.
                if (!PanelComponentState.HasValue)
                    return string.Empty;

                // For a zone, state 6 gives "Open"; a number missing from the table, such as 12,
                // gives the enum member's name, or "12" if no member has that value.
                if (PanelComponentType == PanelComponentTypeEnum.Zone)
                    return PanelComponentStateDescriptorForZoneType.TryGetValue(PanelComponentState.Value, out var zoneText)
                        ? zoneText
                        : ((PanelComponentStateDescriptionForZoneType)PanelComponentState.Value).ToString();

                if (PanelComponentType == PanelComponentTypeEnum.Partition)
                    return PanelComponentStateDescriptorForPartitionType.TryGetValue(PanelComponentState.Value, out var partitionText)
                        ? partitionText
                        : ((PanelComponentStateDescriptionForPartitionType)PanelComponentState.Value).ToString();

                // Keypad text comes straight from its own property and does not use the state
                // number.
                if (PanelComponentType == PanelComponentTypeEnum.Keypad)
                    return Properties.GetValueOrDefault("PANELCOMPONENTSTATEDESCRIPTION").ToString();

                // Reached for any other type, including a missing type.
                return string.Empty;
            }
        }

        public PanelComponentStateDescriptionForZoneType? PanelComponentStateZoneDescription
        {
            get
            {
                if (PanelComponentType != PanelComponentTypeEnum.Zone)
                    return null;

                if (!PanelComponentState.HasValue)
                    return null;

                // The number is cast without checking the table, so values outside the enum pass
                // through unchanged.
                return (PanelComponentStateDescriptionForZoneType)PanelComponentState;
            }
        }

        public PanelComponentStateDescriptionForPartitionType? PanelComponentStatePartitionDescription
        {
            get
            {
                if (PanelComponentType != PanelComponentTypeEnum.Partition)
                    return null;

                if (!PanelComponentState.HasValue)
                    return null;

                // Like the zone getter, this returns the raw state cast to the partition enum with
                // no range check.
                return (PanelComponentStateDescriptionForPartitionType)PanelComponentState;
            }
        }
    }
}
