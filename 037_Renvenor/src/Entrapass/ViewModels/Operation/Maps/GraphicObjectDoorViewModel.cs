using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// A door placed on a map, with its last read state.
    /// </summary>
    public class GraphicObjectDoorViewModel : GraphicObjectViewModel<LightComponentOfDoorInfo>
    {
        public GraphicObjectDoorViewModel(string graphicId, GraphicObjectInfo objectInfo)
            : base(graphicId, objectInfo)
        {
            AssociatedComponent = new LightComponentOfDoorInfo { ID = objectInfo.ComponentID, Description = objectInfo.Description };
        }

        public ComponentStateInfo State
        {
            get { return GetValue(() => State); }
            set { SetValue(() => State, value); }
        }

        public override void Refresh()
        {
        }

        public override void Refresh(ComponentStateInfo componentStateInfo)
        {
            State = componentStateInfo;
        }
    }
}
