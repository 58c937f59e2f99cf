/*
 * Keeps the last component state handed to the map door through Refresh(ComponentStateInfo) and
 * exposes a command to choose its schedule system. The parameterless Refresh does nothing, so in
 * this class the state changes only when a state is passed in.
 */
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// A door placed on a map, with its last read state; its unlock schedule is given in the
    /// schedule system selector.
    /// </summary>
    public class GraphicObjectDoorViewModel : GraphicObjectViewModel<LightComponentOfDoorInfo>
    {
        public GraphicObjectDoorViewModel(string graphicId, GraphicObjectInfo objectInfo)
            : base(graphicId, objectInfo)
        {
            // AssociatedComponent is built from the map object's own component ID and description,
            // with no server read.
            AssociatedComponent = new LightComponentOfDoorInfo { ID = objectInfo.ComponentID, Description = objectInfo.Description };
        }

        public ComponentStateInfo State
        {
            get { return GetValue(() => State); }
            set { SetValue(() => State, value); }
        }

        public ICommand SelectScheduleSystemCommand
        {
            get { return CommandProvider.Get("SelectScheduleSystemCommand", () => new SelectScheduleSystemCommand().Apply(this).SilentSubscribe()); }
        }

        /// <summary>
        /// Empty on purpose: a door shows only the state given to the other overload.
        /// </summary>
        public override void Refresh()
        {
        }

        public override void Refresh(ComponentStateInfo componentStateInfo)
        {
            State = componentStateInfo;
        }
    }
}
