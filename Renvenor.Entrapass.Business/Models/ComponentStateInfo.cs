using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A component's state as the server's component states list gives it (one row): a door's lock
    /// and open states, an intrusion component's state, an input's state, shunt and flags.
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
            State = row.GetItemValue("STATE");
            ShuntedBy = row.GetItemValue("SHUNTEDBY");
            IsTrouble = IsSet(row.GetItemValue("TROUBLE"));
            IsTamper = IsSet(row.GetItemValue("TAMPER"));
            IsExternalDoor = IsSet(row.GetItemValue("EXTERNALDOOR"));
        }

        public string ID { get; private set; }

        public string Result { get; private set; }

        public string LockState { get; private set; }

        public string OpenState { get; private set; }

        public string PanelComponentState { get; private set; }

        /// <summary>
        /// An input's or a relay's state (NORMAL, ALARM, ACTIVATE…).
        /// </summary>
        public string State { get; private set; }

        /// <summary>
        /// What takes an input out of supervision (MANUAL, MANUALTEMPO, NONE…).
        /// </summary>
        public string ShuntedBy { get; private set; }

        public bool IsTrouble { get; private set; }

        public bool IsTamper { get; private set; }

        /// <summary>
        /// An input of an external (wireless) door.
        /// </summary>
        public bool IsExternalDoor { get; private set; }

        private static bool IsSet(string value)
        {
            return value == "1" || string.Equals(value, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
