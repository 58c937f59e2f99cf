using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card of the card holders by access level report (CardsByAccessLevel): a row per card and an access level that it names; the users report joins the
    /// card list to these rows by the card's id.
    /// </summary>
    public class CardByAccessLevelInfo
    {
        public CardByAccessLevelInfo(SmartLinkDataRow row)
        {
            CardId = row.GetItemValue("CARDID");
        }

        public string CardId { get; private set; }
    }
}
