/*
 * Represents one report row joining a card type to a card user and to a card access group. Each of
 * these is a nullable id with its description.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class CardByCardTypeModel : ModelBase
    {
        public int? CardTypeId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string CardTypeDescription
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

        public int? CardAccessGroupId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Spelled CardAccessGroupeDescription here but CardAccessGroupDescription in
        /// DoorByCardTypeModel, so any by-name mapping must use each spelling as written.
        /// </summary>
        public string CardAccessGroupeDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
