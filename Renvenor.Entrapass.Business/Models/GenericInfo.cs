using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A row of a generic list: its id and description, and any extra field asked by name.
    /// </summary>
    public class GenericInfo
    {
        private readonly SmartLinkDataRow row;

        public GenericInfo(SmartLinkDataRow row)
        {
            this.row = row;
            ID = row.GetItemValue("PKDATA");
            Description = row.GetItemValue("DESCRIPTION");
        }

        public string ID { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// The value of the row's field of that name; null when the row has none.
        /// </summary>
        public string this[string key]
        {
            get { return row.GetItemValue(key); }
        }
    }
}
