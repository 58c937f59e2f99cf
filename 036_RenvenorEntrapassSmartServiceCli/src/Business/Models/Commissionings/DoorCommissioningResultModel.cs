/*
 * Door commissioning result with nine checked items (card, unlock, lock, open, close, REX, LED,
 * buzzer on, buzzer off) and two flags that say whether the door has a contact and a REX. Every
 * setter also raises a change for Passed. ToBitmask writes the nine items in a fixed order, and
 * LoadFromBitmask reads them from the last nine characters of the padded string, so the two orders
 * must stay in step. GetInformation builds one summary line per item and leaves out the contact
 * and REX lines when their flag is false.
 */
using System.Text;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class DoorCommissioningResultModel : CommissioningResultModelBase
    {
        public ComponentCommissioningStateType CardValidated { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType DoorUnlocked { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType DoorLocked { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType DoorOpened { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType DoorClosed { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType RexReceived { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType LedOn { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType BuzzerOn { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public ComponentCommissioningStateType BuzzerOff { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        /// <summary>
        /// These flags are not written to the bitmask; on load they are worked out from whether the
        /// related items were NotCommissioned.
        /// </summary>
        public bool HasDoorContact { get => GetProperty<bool>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public bool HasRex { get => GetProperty<bool>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        /// <summary>
        /// True when none of the nine items is Failed; NotCommissioned and NotApplicable items do
        /// not block a pass, and the two flags play no part.
        /// </summary>
        public override bool Passed => CardValidated != ComponentCommissioningStateType.Failed && DoorUnlocked != ComponentCommissioningStateType.Failed && DoorLocked != ComponentCommissioningStateType.Failed && DoorOpened != ComponentCommissioningStateType.Failed && DoorClosed != ComponentCommissioningStateType.Failed && RexReceived != ComponentCommissioningStateType.Failed && LedOn != ComponentCommissioningStateType.Failed && BuzzerOn != ComponentCommissioningStateType.Failed && BuzzerOff != ComponentCommissioningStateType.Failed;

        protected override void LoadFromBitmask(string bitmask)
        {
            // With no bitmask, every item takes the same state from the overall record, and both
            // flags are set true so the summary shows every line.
            if (bitmask == null)
            {
                var result = LoadedCommissioning.CommissioningState == CommissioningStates.Passed ? ComponentCommissioningStateType.Passed : ComponentCommissioningStateType.Failed;

                CardValidated = result;
                DoorUnlocked = result;
                DoorLocked = result;
                DoorOpened = result;
                DoorClosed = result;
                HasDoorContact = true;
                RexReceived = result;
                HasRex = true;
                LedOn = result;
                BuzzerOn = result;
                BuzzerOff = result;
            }
            else
            {
                // Positions count back from the end in ToBitmask order. For a stored "101111111",
                // length-9 is '1', so card is Passed; length-8 is '0', so unlock is Failed; the
                // rest are Passed.
                CardValidated = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 9]);
                DoorUnlocked = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 8]);
                DoorLocked = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 7]);
                DoorOpened = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 6]);
                DoorClosed = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 5]);
                // A contact counts as present only when both the opened and closed checks were
                // commissioned.
                HasDoorContact = DoorOpened != ComponentCommissioningStateType.NotCommissioned && DoorClosed != ComponentCommissioningStateType.NotCommissioned;
                RexReceived = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 4]);
                // REX is treated as absent exactly when its item reads NotCommissioned.
                HasRex = RexReceived != ComponentCommissioningStateType.NotCommissioned;
                LedOn = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 3]);
                BuzzerOn = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 2]);
                BuzzerOff = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 1]);
            }
        }

        protected override string GetInformation()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"Card Validated: {CardValidated.GetFriendlyName()}");
            sb.AppendLine($"Door Unlocked: {DoorUnlocked.GetFriendlyName()}");
            sb.AppendLine($"Door Locked: {DoorLocked.GetFriendlyName()}");
            // Lines for a missing contact or REX are left out, so the stored Information text
            // skips them.
            if (HasDoorContact)
            {
                sb.AppendLine($"Door Opened: {DoorOpened.GetFriendlyName()}");
                sb.AppendLine($"Door Closed: {DoorClosed.GetFriendlyName()}");
            }

            if (HasRex)
                sb.AppendLine($"REX: {RexReceived.GetFriendlyName()}");

            sb.AppendLine($"LED: {LedOn.GetFriendlyName()}");
            sb.AppendLine($"Buzzer On: {BuzzerOn.GetFriendlyName()}");
            sb.AppendLine($"Buzzer Off: {BuzzerOff.GetFriendlyName()}");

            return sb.ToString();
        }



        /// <summary>
        /// The first item appended ends up furthest from the end, which is why LoadFromBitmask
        /// reads the card at length-9 and the buzzer-off at the last character.
        /// </summary>
        protected override string ToBitmask()
        {
            var sb = new StringBuilder();

            sb.Append(CardValidated.ToBitmask());
            sb.Append(DoorUnlocked.ToBitmask());
            sb.Append(DoorLocked.ToBitmask());
            sb.Append(DoorOpened.ToBitmask());
            sb.Append(DoorClosed.ToBitmask());
            sb.Append(RexReceived.ToBitmask());
            sb.Append(LedOn.ToBitmask());
            sb.Append(BuzzerOn.ToBitmask());
            sb.Append(BuzzerOff.ToBitmask());

            return sb.ToString();
        }
    }
}
