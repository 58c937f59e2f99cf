using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card type as the server lists it (one row of CardTypes); cards name theirs by its id.
    /// </summary>
    public class CardTypeDataRowInfo
    {
        public CardTypeDataRowInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
        }

        public string ID { get; private set; }

        public string Description { get; private set; }
    }
}
