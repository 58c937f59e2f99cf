using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A component's state as the server's component states list gives it (one row): a door's lock
    /// and open states, an intrusion component's state.
    /// </summary>
    public class ComponentStateInfo
    {
        public ComponentStateInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("ID");
            Result = row.GetItemValue("Result");
            LockState = row.GetItemValue("LOCKSTATE");
            OpenState = row.GetItemValue("OPENSTATE");
            PanelComponentState = row.GetItemValue("PANELCOMPONENTSTATE");
        }

        public string ID { get; private set; }

        public string Result { get; private set; }

        public string LockState { get; private set; }

        public string OpenState { get; private set; }

        public string PanelComponentState { get; private set; }
    }
}
