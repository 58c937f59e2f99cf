using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card as the card window edits it: its holder, number, type, filter and access levels.
    /// A new card has no id.
    /// </summary>
    public class CardInfo
    {
        public CardInfo()
        {
            CardAccessLevels = new List<CardAccessLevelInfo>();
            CardDoorAccessList = new List<CardDoorAccessInfo>();
        }

        public CardInfo(CardDTO dto)
        {
            Id = dto.ID;
            UserName = dto.UserName;
            CardNumber = dto.CardNumber;
            CardType = dto.CardType;
            CardFilter = dto.CardFilter;
            CardAccessLevels = (dto.CardAccessLevels ?? new CardAccessLevelDTO[0]).Select(level => new CardAccessLevelInfo(level)).ToList();
            CardDoorAccessList = (dto.CardDoorAccessList ?? new CardDoorAccessDTO[0])
                .Select(access => new CardDoorAccessInfo { SiteId = access.SiteID, DoorId = access.DoorID, ScheduleId = access.ScheduleID }).ToList();
        }

        public string Id { get; set; }

        public string UserName { get; set; }

        public string CardNumber { get; set; }

        public string CardType { get; set; }

        public string CardFilter { get; set; }

        /// <summary>
        /// The names of the card's filter and type, where the opener knows them.
        /// </summary>
        public string CardFilterName { get; set; }

        public string CardTypeName { get; set; }

        public List<CardAccessLevelInfo> CardAccessLevels { get; set; }

        /// <summary>
        /// The doors the card is granted directly, beside its access levels.
        /// </summary>
        public List<CardDoorAccessInfo> CardDoorAccessList { get; private set; }

        /// <summary>
        /// What an import does with the card.
        /// </summary>
        public CardImportAction ImportAction { get; set; }

        public CardDTO ToDto()
        {
            return new CardDTO
            {
                ID = Id,
                UserName = UserName,
                CardNumber = CardNumber,
                CardType = CardType,
                CardFilter = CardFilter,
                CardAccessLevels = CardAccessLevels.Select(level => level.ToDto()).ToArray()
            };
        }
    }
}
