/*
 * Represents one report row linking a door to a card user, with a second door id and description
 * labelled Source. All ids are nullable.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class CardByDoorModel : ModelBase
    {
        public int? DoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string DoorDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? CardId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string CardUserName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// DoorSourceId and DoorId are independent values, so a row may name one door and a
        /// different source door, or leave either of them null.
        /// </summary>
        public int? DoorSourceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string DoorSourceDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
