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
        }

        public CardAccessLevelInfo(CardAccessLevelDTO dto)
        {
            GatewaySiteId = dto.GatewaySiteID;
            AccessLevelId = dto.AccessLevelID;
        }

        public string GatewaySiteId { get; set; }

        public string AccessLevelId { get; set; }

        public CardAccessLevelDTO ToDto()
        {
            return new CardAccessLevelDTO { GatewaySiteID = GatewaySiteId, AccessLevelID = AccessLevelId };
        }
    }
}
