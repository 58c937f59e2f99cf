/*
 * Picks a localized lock or unlock button caption from the selected-doors type and a string
 * parameter that names the button. The four captions are looked up once, when the instance is
 * created, in the language that is current at that moment. Convert then only chooses among them.
 * An Elevator selection gets the elevator caption, and any other enum value gets the door caption.
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Doors.Enums;

namespace Renvenor.Entrapass.Views.Converters
{
    public class DoorModeToContentConverter : IValueConverter
    {
        /// <summary>
        /// Because these are readonly field initializers, the strings are fixed per instance, so a
        /// later change of the current language does not alter captions this instance already
        /// holds.
        /// </summary>
        private readonly string lockDoor = "DoorsView".GetResource("LockDoor", "Content", LanguageContext.Instance.Current);
        private readonly string lockElevator = "DoorsView".GetResource("LockElevator", "Content", LanguageContext.Instance.Current);
        private readonly string unlockDoor = "DoorsView".GetResource("UnlockDoor", "Content", LanguageContext.Instance.Current);
        private readonly string unlockElevator = "DoorsView".GetResource("UnlockElevator", "Content", LanguageContext.Instance.Current);

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both the value and the parameter are type-checked first; a wrong type falls through
            // to the null result instead of throwing on the casts below.
            if (value != null && value is SelectedDoorsTypeEnum && parameter != null && parameter is string)
            {
                var selectedDoorTypeEnum = (SelectedDoorsTypeEnum) value;
                switch ((string) parameter)
                {
                    // Two parameter names map to the same caption; for example, "btnLock" with
                    // Elevator returns lockElevator, and with any other enum value it returns
                    // lockDoor.
                    case "btnLock":
                    case "LockDoorButtonContext":
                        if (selectedDoorTypeEnum == SelectedDoorsTypeEnum.Elevator) { return lockElevator; }
                        return lockDoor;
                    case "btnUnlock":
                    case "UnlockDoorButtonContext":
                        if (selectedDoorTypeEnum == SelectedDoorsTypeEnum.Elevator) { return unlockElevator; }
                        return unlockDoor;
                }
            }
            // Null is returned for a null or wrongly typed value or parameter, and for any
            // parameter name not listed in the switch.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
