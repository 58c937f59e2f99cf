/*
 * Describes one licensed door entry: its own Id and State, plus the LicenseDoor-prefixed number,
 * descriptions, format value, contact and rex values, all kept through ModelBase's GetProperty and
 * SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class LicenseDoorItemModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Unlike Id, the linked door id is nullable, so an entry can exist with no door set.
        /// </summary>
        public int? LicenseDoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The door number is text, not an int, so leading zeros or non-digit characters stay
        /// exactly as given.
        /// </summary>
        public string LicenseDoorNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LicenseDoorPrimaryDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LicenseDoorSecondaryDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LicenseDoorFormatValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Contact and Rex are nullable ints, so null stays distinct from 0.
        /// </summary>
        public int? LicenseDoorContact
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? LicenseDoorRex
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
