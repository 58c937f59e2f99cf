using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An operation an intrusion component type offers (arm, disarm…): the action value sent to the
    /// component, its text and the component type it applies to.
    /// </summary>
    public class OperationInfoInfo
    {
        public OperationInfoInfo()
        {
        }

        public OperationInfoInfo(OperationInfoDTO dto)
        {
            ID = dto.ID;
            ActionDescription = dto.ActionDescription;
            ActionValue = dto.ActionValue;
            PanelComponentType type;
            Type = System.Enum.TryParse(dto.ComponentType, true, out type) ? type : default(PanelComponentType);
        }

        public string ID { get; private set; }

        public string ActionDescription { get; set; }

        public int ActionValue { get; set; }

        public PanelComponentType Type { get; set; }

        /// <summary>
        /// The component subtype the operation applies to; the server's operation lists carry none, so 0.
        /// </summary>
        public int SubType { get; set; }
    }
}
