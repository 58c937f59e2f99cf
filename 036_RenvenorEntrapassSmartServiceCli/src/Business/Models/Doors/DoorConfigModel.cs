/*
 * One door slot in ControllerDefaultConfigModel.DoorConfigs. Each linked component, the door
 * itself, its door contact, Rex contact, LED output and buzzer output, is an int? id paired with a
 * ComponentStateInfoType? of the same name plus State, so adding a component means adding both
 * halves, and either half may be null without the other.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorConfigModel : ModelBase
    {
        public int? DoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentStateInfoType? DoorIdState
        {
            get => GetProperty<ComponentStateInfoType?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// These ids are int?, while DoorModel keeps FkDataDoorContact and FkRexContact as plain
        /// int, so copying from here into DoorModel needs a rule for null.
        /// </summary>
        public int? FkDataDoorContact
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentStateInfoType? FkDataDoorContactState
        {
            get => GetProperty<ComponentStateInfoType?>();
            set => SetProperty(value);
        }

        public int? FkRexContact
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentStateInfoType? FkRexContactState
        {
            get => GetProperty<ComponentStateInfoType?>();
            set => SetProperty(value);
        }

        public int? FkOutputLed
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentStateInfoType? FkOutputLedState
        {
            get => GetProperty<ComponentStateInfoType?>();
            set => SetProperty(value);
        }

        public int? FkOutputBuzzer
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public ComponentStateInfoType? FkOutputBuzzerState
        {
            get => GetProperty<ComponentStateInfoType?>();
            set => SetProperty(value);
        }
    }
}
