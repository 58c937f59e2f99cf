/*
 * Turns a combination of ElevatorExtraFieldType flags into the list of field names to request.
 * Each flag is tested on its own with HasFlag, so any mix of flags yields the names for all of
 * them. Names come out in the fixed order of the tests below, not in flag-value order. Several
 * names differ from their flag names, such as DoorNumber becoming "Info3" and SiteId becoming
 * "Cluster".
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators
{
    public static class ElevatorExtraFieldTypeExtensions
    {
        /// <summary>
        /// Collects names in a local List and copies them to an array, so if every test fails the
        /// result is an empty array, never null. For example, DoorNumber combined with SiteId gives
        /// ["Info3", "Cluster"].
        /// </summary>
        public static string[] ToStringArray(this ElevatorExtraFieldType fields)
        {
            List<string> fieldCollection = new List<string>();

            if (fields.HasFlag(ElevatorExtraFieldType.Description1))
                fieldCollection.Add("Description1");
            if (fields.HasFlag(ElevatorExtraFieldType.Description2))
                fieldCollection.Add("Description2");
            if (fields.HasFlag(ElevatorExtraFieldType.CommissioningState))
                fieldCollection.Add("CommissioningState");
            if (fields.HasFlag(ElevatorExtraFieldType.Status))
                fieldCollection.Add("Status");
            // The DoorNumber flag is requested under the name "Info3".
            if (fields.HasFlag(ElevatorExtraFieldType.DoorNumber))
                fieldCollection.Add("Info3");
            if (fields.HasFlag(ElevatorExtraFieldType.KtType))
                fieldCollection.Add("KTType");
            if (fields.HasFlag(ElevatorExtraFieldType.SubType))
                fieldCollection.Add("SubType");
            if (fields.HasFlag(ElevatorExtraFieldType.RexContactId))
                fieldCollection.Add("FkRexContact");
            if (fields.HasFlag(ElevatorExtraFieldType.DoorContactId))
                fieldCollection.Add("FkDataDoorContact");
            // ControllerId is requested under the name "FKParent", with that capitalisation.
            if (fields.HasFlag(ElevatorExtraFieldType.ControllerId))
                fieldCollection.Add("FKParent");
            // The single Relays flag expands into 21 names at once, covering all the relay,
            // arm-state and keypad references. This method cannot request just some of them.
            if (fields.HasFlag(ElevatorExtraFieldType.Relays))
            {
                fieldCollection.Add("FkRelayDoorForced");
                fieldCollection.Add("FkRelayDoorOpendTooLong");
                fieldCollection.Add("FkRelayDoorStillOpen");
                fieldCollection.Add("FkRelayAccessGranted");
                fieldCollection.Add("FkRelayCardTrace");
                fieldCollection.Add("FkRelayCardState");
                fieldCollection.Add("FkRelayBadAccessLevel");
                fieldCollection.Add("FkRelayAccessDenied");
                fieldCollection.Add("FkRelayDuress");
                fieldCollection.Add("FkRelayExtendedAccess");
                fieldCollection.Add("FkAlarmRelay");
                fieldCollection.Add("FkRelayInputState");
                fieldCollection.Add("FkRelayArmRequest");
                fieldCollection.Add("FkRelayPostpone");
                fieldCollection.Add("FkRelayDisarmRequest");
                fieldCollection.Add("FkDoorArmState");
                fieldCollection.Add("FkKeypadPoundKey");
                fieldCollection.Add("FkKeypadStarKey");
                fieldCollection.Add("FkRelayLockingDevice");
                fieldCollection.Add("FkDoubleSwipeActionRelay");
                fieldCollection.Add("FkTripleSwipeActionRelay");
            }
            if (fields.HasFlag(ElevatorExtraFieldType.ElevatorCab))
                fieldCollection.Add("ElevatorCab");
            if (fields.HasFlag(ElevatorExtraFieldType.ElevatorUnlock1Id))
                fieldCollection.Add("FkElevatorUnlock1");
            if (fields.HasFlag(ElevatorExtraFieldType.ElevatorGroup1Id))
                fieldCollection.Add("FkElevatorGroup1");
            if (fields.HasFlag(ElevatorExtraFieldType.ElevatorUnlock2Id))
                fieldCollection.Add("FkElevatorUnlock2");
            if (fields.HasFlag(ElevatorExtraFieldType.ElevatorGroup2Id))
                fieldCollection.Add("FkElevatorGroup2");
            if (fields.HasFlag(ElevatorExtraFieldType.SiteId))
                fieldCollection.Add("Cluster");

            return fieldCollection.ToArray();
        }
    }
}
