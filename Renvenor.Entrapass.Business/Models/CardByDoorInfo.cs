using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card of the card holders by door report (CardsByDoorAccess): a row per card and a door that it names; the users report joins the
    /// card list to these rows by the card's id.
    /// </summary>
    public class CardByDoorInfo
    {
        public CardByDoorInfo(SmartLinkDataRow row)
        {
            CardId = row.GetItemValue("CARDID");
        }

        public string CardId { get; private set; }
    }
}
