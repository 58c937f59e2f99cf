using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card of the card holders by card type report (CardsByCardType): a row per card and a card type that it names; the users report joins the
    /// card list to these rows by the card's id.
    /// </summary>
    public class CardByCardTypeInfo
    {
        public CardByCardTypeInfo(SmartLinkDataRow row)
        {
            CardId = row.GetItemValue("CARDID");
        }

        public string CardId { get; private set; }
    }
}
