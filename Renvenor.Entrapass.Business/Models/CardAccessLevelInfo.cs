using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An access level a card holds on one site.
    /// </summary>
    public class CardAccessLevelInfo
    {
        public CardAccessLevelInfo()
        {
            CardSecondaryAccessLevels = new List<CardSecondaryAccessLevelInfo>();
        }

        public CardAccessLevelInfo(CardAccessLevelDTO dto)
        {
            GatewaySiteId = dto.GatewaySiteID;
            AccessLevelId = dto.AccessLevelID;
            CardSecondaryAccessLevels = (dto.CardSecondaryAccessLevels ?? new CardSecondaryAccessLevelDTO[0])
                .Select(level => new CardSecondaryAccessLevelInfo { AccessLevelId = level.AccessLevelID }).ToList();
        }

        public string GatewaySiteId { get; set; }

        public string AccessLevelId { get; set; }

        /// <summary>
        /// The access levels the card holds on the site besides its main one.
        /// </summary>
        public List<CardSecondaryAccessLevelInfo> CardSecondaryAccessLevels { get; private set; }

        public CardAccessLevelDTO ToDto()
        {
            return new CardAccessLevelDTO { GatewaySiteID = GatewaySiteId, AccessLevelID = AccessLevelId };
        }
    }

    public class CardSecondaryAccessLevelInfo
    {
        public string AccessLevelId { get; set; }
    }
}
