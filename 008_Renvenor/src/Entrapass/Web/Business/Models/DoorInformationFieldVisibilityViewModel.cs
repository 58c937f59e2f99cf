/*
 * Works out which lock and unlock fields of the door information section are shown or enabled. It
 * combines the door's KtType with three door traits: elevator cab, extended access and external
 * door. Every flag starts true, and each type case turns some off, or back on, inside its own
 * branch.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class DoorInformationFieldVisibilityViewModel
    {
        public DoorInformationFieldVisibilityViewModel(DoorModel doorModel)
        {
            var isCab = doorModel.ElevatorCab;
            var isExtended = doorModel.DoorAccess == DoorTypes.Extended;
            // A null ExternalDoor counts as not external.
            var isExternal = doorModel.ExternalDoor.GetValueOrDefault();

            // IsPrimarySecondaryLanguageEnabled is never changed below, so it is always true.
            IsLockInformationControlEnabled = true;
            IsPrimarySecondaryLanguageEnabled = true;
            IsRelayToFollowLockOutputVisible = true;
            IsGracePeriodVisible = true;
            IsFirstPersonInVisible = true;
            IsExtendedUnlockTimeVisible = true;
            IsUnlockTimeVisible = true;
            IsDoorLockVisible = true;
            IsUnlockScheduleVisible = true;

            if (!doorModel.KtType.HasValue)
            {
                return;
            }
        
            // ModuleAddressing, ModuleTriggerOut, Gateway2 and any unlisted type keep every
            // default.
            switch (doorModel.KtType.Value)
            {
                case KTTypes.ModuleAddressing:
                case KTTypes.ModuleTriggerOut:
                case KTTypes.Gateway2:
                    break;
                // For NewGateway2, extended access disables the lock information control, and an
                // external door hides grace period, door lock and relay-follows-lock.
                case KTTypes.NewGateway2:
                    IsUnlockScheduleVisible = true;
                    if (isExtended)
                    {
                        IsLockInformationControlEnabled = false;
                    }
                    if (isExternal)
                    {
                        IsGracePeriodVisible = false;
                        IsDoorLockVisible = false;
                        IsRelayToFollowLockOutputVisible = false;
                    }

                    break;
                // Reader2 hides grace period and relay-follows-lock whatever the traits. With the
                // defaults still true, a cab leaves both unlock-time fields visible, and extended
                // access disables the lock information control.
                case KTTypes.Reader2:
                    IsUnlockScheduleVisible = true;
                    IsGracePeriodVisible = false;
                    IsRelayToFollowLockOutputVisible = false;
                    if (isCab)
                    {
                        IsUnlockTimeVisible = true;
                        IsExtendedUnlockTimeVisible = true;
                    }

                    if (isExtended)
                    {
                        IsLockInformationControlEnabled = false;
                    }

                    break;
                // WeighStation hides grace period, relay, extended unlock time and first person
                // in. Example: a cab with extended access ends with unlock time visible, extended
                // unlock time hidden and the lock information control disabled.
                case KTTypes.WeighStation:
                    IsUnlockScheduleVisible = true;
                    IsGracePeriodVisible = false;
                    IsRelayToFollowLockOutputVisible = false;
                    IsExtendedUnlockTimeVisible = false;
                    IsFirstPersonInVisible = false;
                    if (isCab)
                    {
                        IsUnlockTimeVisible = true;
                        IsExtendedUnlockTimeVisible = false;
                    }

                    if (isExtended)
                    {
                        IsLockInformationControlEnabled = false;
                    }
                    break;
                // These readers key the lock information control off an external door rather than
                // extended access. Example: an external Reader1 in a cab ends with grace period
                // shown again by the cab branch, relay hidden and the control disabled.
                case KTTypes.Reader1:
                case KTTypes.RosslareReader2:
                    IsUnlockScheduleVisible = true;
                    IsGracePeriodVisible = false;
                    IsRelayToFollowLockOutputVisible = false;
                    if (isExternal)
                    {
                        IsLockInformationControlEnabled = false;
                    }

                    if (isCab)
                    {
                        IsGracePeriodVisible = true;
                        IsUnlockTimeVisible = true;
                        IsExtendedUnlockTimeVisible = true;
                    }

                    break;
                // For an external door, EvacUnit hides the same three fields as NewGateway2, but
                // it ignores extended access.
                case KTTypes.EvacUnit:
                    if (isExternal)
                    {
                        IsGracePeriodVisible = false;
                        IsDoorLockVisible = false;
                        IsRelayToFollowLockOutputVisible = false;
                    }

                    break;
                // ModuleDigitalOutput hides grace period and first person in, leaving
                // relay-follows-lock visible.
                case KTTypes.ModuleDigitalOutput:
                    IsUnlockScheduleVisible = true;
                    IsGracePeriodVisible = false;
                    IsRelayToFollowLockOutputVisible = true;
                    IsFirstPersonInVisible = false;
                    break;
            }
        }

        public bool IsLockInformationControlEnabled { get; set; }
        public bool IsPrimarySecondaryLanguageEnabled { get; set; }
        public bool IsUnlockScheduleVisible  { get; set; }
        public bool IsFirstPersonInVisible { get; set; }
        public bool IsRelayToFollowLockOutputVisible { get; set; }
        public bool IsUnlockTimeVisible { get; set; }
        public bool IsExtendedUnlockTimeVisible { get; set; }
        public bool IsDoorLockVisible { get; set; }
        public bool IsGracePeriodVisible { get; set; }
    }
}
