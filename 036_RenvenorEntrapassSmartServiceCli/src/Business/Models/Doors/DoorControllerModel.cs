/*
 * A door as numbered on its controller, with its primary and secondary names, a DoorAccessType and
 * three plain bool switches: Contact, RequestExit and SameDoor.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorControllerModel : ModelBase
    {
        public int Number
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoorType is a DoorAccessType here, whereas DoorItemModel.DoorType is a DoorTypes, so the
        /// two cannot be assigned to each other without a mapping.
        /// </summary>
        public DoorAccessType DoorType
        {
            get => GetProperty<DoorAccessType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Plain bool, while DoorItemModel keeps the same three names as BooleanXmlSerializable, so
        /// moving values between them needs a conversion.
        /// </summary>
        public bool Contact
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool RequestExit
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool SameDoor
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
    }
}
