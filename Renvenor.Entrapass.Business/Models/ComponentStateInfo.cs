using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A component's state as the server's component states list gives it (one row).
    /// </summary>
    public class ComponentStateInfo
    {
        public ComponentStateInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("ID");
            Result = row.GetItemValue("Result");
        }

        public string ID { get; private set; }

        public string Result { get; private set; }
    }
}
