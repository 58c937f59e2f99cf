using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One card of the card list (a row of Cards): its holder, number, and the ids of its card
    /// filter and card type, whose names the loader fills in from the context's lists.
    /// </summary>
    public class CardDataRowInfo
    {
        public CardDataRowInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("PKDATA");
            UserName = row.GetItemValue("UserName");
            CardNumber = row.GetItemValue("CardNumber");
            FkCardFilter = row.GetItemValue("CardFilter");
            FkCardType = row.GetItemValue("CardType");
        }

        public string ID { get; private set; }

        public string UserName { get; private set; }

        public string CardNumber { get; private set; }

        public string FkCardFilter { get; private set; }

        public string FkCardType { get; private set; }

        public string CardFilterName { get; set; }

        public string CardTypeName { get; set; }
    }
}
