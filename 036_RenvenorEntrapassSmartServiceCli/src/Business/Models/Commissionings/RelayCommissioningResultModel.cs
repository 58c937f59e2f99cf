/*
 * Relay commissioning result built around one item, TestCompleted, and changing it also signals a
 * change for Passed. The relay passes unless that item is Failed. The bitmask holds just this
 * item's number; loading reads the last character of the padded string, or uses the overall record
 * state when no bitmask was stored.
 */
using System.Text;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class RelayCommissioningResultModel : CommissioningResultModelBase
    {
        public ComponentCommissioningStateType TestCompleted { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public override bool Passed => TestCompleted != ComponentCommissioningStateType.Failed;

        protected override string ToBitmask()
        {
            var sb = new StringBuilder();

            sb.Append(TestCompleted.ToBitmask());

            return sb.ToString();
        }

        protected override void LoadFromBitmask(string bitmask)
        {
            if (bitmask == null)
            {
                // Fallback when no bitmask exists: Passed on the record maps to Passed, and any
                // other state maps to Failed.
                TestCompleted = LoadedCommissioning.CommissioningState == CommissioningStates.Passed
                                        ? ComponentCommissioningStateType.Passed
                                        : ComponentCommissioningStateType.Failed;
            }
            else
            {
                // Earlier characters, including the zero padding, are ignored; only the last one
                // is read.
                TestCompleted = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 1]);
            }

        }

        protected override string GetInformation()
        {
            var sb = new StringBuilder();

            sb.AppendLine($"Relay: {TestCompleted.GetFriendlyName()}");

            return sb.ToString();
        }
    }
}
