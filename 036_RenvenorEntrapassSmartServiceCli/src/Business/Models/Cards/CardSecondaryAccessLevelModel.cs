/*
 * Describes one secondary access level entry of a card, stored like the other card models through
 * ModelBase's GetProperty and SetProperty. Id and State are non-nullable. GatewaySiteId,
 * AccessLevelId, UseEndDate and EndDate are all strings, so callers must parse the ids, the flag
 * and the date.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardSecondaryAccessLevelModel : ModelBase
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

        public string GatewaySiteId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string AccessLevelId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Text, unlike the bool? UsingEndDate flags on CardModel, so it cannot be tested as a
        /// boolean directly.
        /// </summary>
        public string UseEndDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
