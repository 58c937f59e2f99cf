/*
 * Holds a camera commissioning result made of one checked item, CorrectImageShown, and keeps one
 * camera picture in the first slot of the inherited Pictures list. Passed is true unless that item
 * is Failed, so NotCommissioned and NotApplicable both count as passing. ToBitmask writes the
 * item's numeric text, and LoadFromBitmask reads it back from the last character of the padded
 * string that the base class supplies. When no bitmask is stored, the item is taken from the
 * overall state of the loaded record instead.
 */
using System.Text;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CameraCommissioningResultModel : CommissioningResultModelBase
    {
        /// <summary>
        /// Set by SetCameraPicture and cleared by RemoveCameraPicture, so a removal only drops slot
        /// 0 after this model has put a picture there.
        /// </summary>
        private bool cameraPictureAdded;

        /// <summary>
        /// The setter also raises a change for Passed, because Passed is computed from this value
        /// and would otherwise look stale to bound views.
        /// </summary>
        public ComponentCommissioningStateType CorrectImageShown { get => GetProperty<ComponentCommissioningStateType>(); set { SetProperty(value); OnPropertyChanged(nameof(Passed)); } }

        public override bool Passed => CorrectImageShown != ComponentCommissioningStateType.Failed;

        public void SetCameraPicture(byte[] picture)
        {
            // Writing to slot 0 rather than appending means repeated calls replace the camera
            // picture instead of growing the list.
            if (Pictures.Count == 0)
                Pictures.Add(picture);
            else
                Pictures[0] = picture;

            this.cameraPictureAdded = true;
        }

        public void RemoveCameraPicture(byte[] picture)
        {
            // Slot 0 is removed only when the flag is set and the list is not empty; the flag is
            // cleared in every case.
            if (cameraPictureAdded && Pictures.Count > 0)
                Pictures.RemoveAt(0);

            this.cameraPictureAdded = false;
        }

        protected override string ToBitmask()
        {
            var sb = new StringBuilder();

            sb.Append(CorrectImageShown.ToBitmask());

            return sb.ToString();
        }

        protected override void LoadFromBitmask(string bitmask)
        {
            if (bitmask == null)
            {
                // With no bitmask, the whole result mirrors the stored overall state: Passed maps
                // to Passed, and any other state maps to Failed.
                CorrectImageShown = LoadedCommissioning.CommissioningState == CommissioningStates.Passed
                                        ? ComponentCommissioningStateType.Passed
                                        : ComponentCommissioningStateType.Failed;
            }
            else
            {
                // Only the rightmost character counts, so a stored "1" that was padded to 31 zeros
                // followed by '1' still reads as Passed.
                CorrectImageShown = ResultTestItemExtensions.FromBitmask(bitmask[bitmask.Length - 1]);
            }

        }

        protected override string GetInformation()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"Camera: {CorrectImageShown.GetFriendlyName()}");

            return sb.ToString();
        }
    }
}
