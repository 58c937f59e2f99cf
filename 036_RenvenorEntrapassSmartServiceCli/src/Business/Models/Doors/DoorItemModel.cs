/*
 * Summary of one door with its Id, StateType, Number, primary and secondary names, DoorTypes and
 * LockTypes, and four on/off settings. Those settings use BooleanXmlSerializable from the queries
 * layer rather than bool, which is what the using directive brings in; DoorControllerModel carries
 * three of the same names as plain bool.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorItemModel : ModelBase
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
        /// DoorType here is a non-nullable DoorTypes, while DoorModel.DoorAccess and
        /// DoorFieldModel.DoorAccess are DoorTypes?, so a null from those needs a default before it
        /// lands here.
        /// </summary>
        public DoorTypes DoorType
        {
            get => GetProperty<DoorTypes>();
            set => SetProperty(value);
        }

        /// <summary>
        /// LockType is a non-nullable LockTypes and cannot be left null.
        /// </summary>
        public LockTypes LockType
        {
            get => GetProperty<LockTypes>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable Contact
        {
            get => GetProperty<BooleanXmlSerializable>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable RequestExit
        {
            get => GetProperty<BooleanXmlSerializable>();
            set => SetProperty(value);
        }

        public BooleanXmlSerializable SameDoor
        {
            get => GetProperty<BooleanXmlSerializable>();
            set => SetProperty(value);
        }

        /// <summary>
        /// UsePushButtonAsInput has no counterpart in DoorControllerModel, which stops at SameDoor.
        /// </summary>
        public BooleanXmlSerializable UsePushButtonAsInput
        {
            get => GetProperty<BooleanXmlSerializable>();
            set => SetProperty(value);
        }
    }
}
