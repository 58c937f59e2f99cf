/*
 * Represents one report row that pairs an access level with a card user, plus a second access
 * level id and description labelled Source. Every id is nullable, so a row can carry a description
 * without an id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class CardByAccessLevelModel : ModelBase
    {
        public int? AccessLevelId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AccessLevelDescription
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
        /// The Source pair is stored apart from AccessLevelId and AccessLevelDescription, and the
        /// class does not require the two ids to match or to differ.
        /// </summary>
        public int? AccessLevelSourceId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string AccessLevelSourceDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
