/*
 * Turns a selected door type and a button name into the localized tool tip text for a door command
 * button, with separate wording for elevators on some commands. All fifteen texts are looked up
 * once, when the converter instance is built, from the "DoorsView" resources in the language that
 * LanguageContext.Instance.Current holds at that moment. Convert only reads those cached strings,
 * so a later change of the current language does not reach an instance that already exists. The
 * binding is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Doors.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    public class DoorModeToToolTipConverter : IValueConverter
    {
        #region Members
        /// <summary>
        /// Every field uses the same lookup pattern, "DoorsView" plus a key plus "Text" plus the
        /// current language, and they are readonly, so their values are fixed for the life of the
        /// instance.
        /// </summary>
        private readonly string resetBackToSchedule = ResourceExtensions.GetResource("DoorsView", "SetBackToSchedule", "Text", LanguageContext.Instance.Current);
        private readonly string lockDoor = ResourceExtensions.GetResource("DoorsView", "LockDoor", "Text", LanguageContext.Instance.Current);
        private readonly string lockElevator = ResourceExtensions.GetResource("DoorsView", "LockElevator", "Text", LanguageContext.Instance.Current);
        private readonly string unlockDoor = ResourceExtensions.GetResource("DoorsView", "UnlockDoor", "Text", LanguageContext.Instance.Current);
        private readonly string unlockElevator = ResourceExtensions.GetResource("DoorsView", "UnlockElevator", "Text", LanguageContext.Instance.Current);
        private readonly string tempUnlockDoor = ResourceExtensions.GetResource("DoorsView", "TempUnlockDoor", "Text", LanguageContext.Instance.Current);
        private readonly string tempUnlockElevator = ResourceExtensions.GetResource("DoorsView", "TempUnlockElevator", "Text", LanguageContext.Instance.Current);
        private readonly string oneTimeAccessDoor = ResourceExtensions.GetResource("DoorsView", "OneTimeAccessDoor", "Text", LanguageContext.Instance.Current);
        private readonly string oneTimeAccessElevator = ResourceExtensions.GetResource("DoorsView", "OneTimeAccessElevator", "Text", LanguageContext.Instance.Current);
        private readonly string enableReader = ResourceExtensions.GetResource("DoorsView", "EnableReader", "Text", LanguageContext.Instance.Current);
        private readonly string disableReader = ResourceExtensions.GetResource("DoorsView", "DisableReader", "Text", LanguageContext.Instance.Current);
        private readonly string enableFloor = ResourceExtensions.GetResource("DoorsView", "EnableFloor", "Text", LanguageContext.Instance.Current);
        private readonly string disableFloor = ResourceExtensions.GetResource("DoorsView", "DisableFloor", "Text", LanguageContext.Instance.Current);
        private readonly string armDoor = ResourceExtensions.GetResource("DoorsView", "ArmDoor", "Text", LanguageContext.Instance.Current);
        private readonly string disarmDoor = ResourceExtensions.GetResource("DoorsView", "DisarmDoor", "Text", LanguageContext.Instance.Current);
        #endregion

        #region Methodes
        /// <summary>
        /// Returns null unless value is a SelectedDoorsTypeEnum and parameter is a string. The door
        /// type only changes the result for the lock, one-time access, temporary unlock and unlock
        /// buttons; every other button gets the same text for any door type.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && (value is SelectedDoorsTypeEnum && parameter != null && parameter is string))
            {
                var doorType = (SelectedDoorsTypeEnum)value;
                var action = (string)parameter;
                // The button name is matched exactly and case-sensitively, so "btnlock" falls to
                // the default branch and yields null.
                switch (action)
                {
                    case "btnEnableElevatorFloor":
                        return enableFloor;
                    case "btnDisableElevatorFloor":
                        return disableFloor;
                    case "btnSetBackToSchedule":
                        return resetBackToSchedule;
                    // Only SelectedDoorsTypeEnum.Elevator selects the elevator text; every other
                    // member of the enum gets the door text. For example, Elevator with "btnLock"
                    // returns lockElevator, and any other type with "btnLock" returns lockDoor.
                    case "btnLock":
                        if (doorType == SelectedDoorsTypeEnum.Elevator)
                            return lockElevator;
                        return lockDoor;
                    case "btnOneTimeAccess":
                        if (doorType == SelectedDoorsTypeEnum.Elevator)
                            return oneTimeAccessElevator;
                        return oneTimeAccessDoor;
                    case "btnTemporaryUnlock":
                        if (doorType == SelectedDoorsTypeEnum.Elevator)
                            return tempUnlockElevator;
                        return tempUnlockDoor;
                    case "btnUnlock":
                        if (doorType == SelectedDoorsTypeEnum.Elevator)
                            return unlockElevator;
                        return unlockDoor;
                    case "btnEnableReader":
                        return enableReader;
                    case "btnDisableReader":
                        return disableReader;
                    // Arm and disarm have no elevator variant, so Elevator with "btnArmDoor" still
                    // returns armDoor.
                    case "btnArmDoor":
                        return armDoor;
                    case "btnDisarmDoor":
                        return disarmDoor;
                    // An unlisted button name yields null, which is the same result as a wrong
                    // value or parameter type.
                    default:
                        return null;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The tool tip is display-only, so converting back is not supported.
            throw new NotImplementedException();
        }
        #endregion
    }
}
