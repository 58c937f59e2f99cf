using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card filter as the server lists it (one row of CardFilters); cards name theirs by its id.
    /// </summary>
    public class CardFilterDataRowInfo
    {
        public CardFilterDataRowInfo(SmartLinkDataRow row)
        {
            Id = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
        }

        public string Id { get; private set; }

        public string Description { get; private set; }
    }
}
