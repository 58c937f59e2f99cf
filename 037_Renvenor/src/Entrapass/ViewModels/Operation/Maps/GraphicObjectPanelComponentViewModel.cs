/*
 * Map graphic object for a panel component. The constructor builds a light component from the
 * graphic's object info, and state updates are forwarded to it. Function codes 0 and 999999 go to
 * the base implementation, and every other code is sent to the panel as an action on that
 * component. While an action command runs, the view model is marked busy, and the flag is cleared
 * on both success and error.
 */
using System;
using Renvenor.Entrapass.Business.Commands.Intrusions;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    public class GraphicObjectPanelComponentViewModel : GraphicObjectViewModel<LightComponentOfPanelComponentInfo>
    {
        public GraphicObjectPanelComponentViewModel(string graphicId, GraphicObjectInfo objectInfo)
                :
                        base(graphicId, objectInfo)
        {
            // ID comes from ComponentID and Object is stored as an invariant-culture string.
            this.AssociatedComponent = new LightComponentOfPanelComponentInfo(objectInfo.SubObject.ToEnum(PanelComponentType.Output))
                                       {
                                               Description = objectInfo.Description,
                                               ID = objectInfo.ComponentID,
                                               Object = objectInfo.Object.ToStringInvariant()
                                       };
        }

        public override void Refresh()
        {
        }

        public override void Refresh(ComponentStateInfo componentStateInfo)
        {
            // With no associated component, the state update is dropped.
            if (this.AssociatedComponent == null)
            {
                return;
            }

            this.AssociatedComponent.Refresh(componentStateInfo);
        }

        protected override void ExecuteFunction(int code, bool isDoubleClick = false)
        {
            switch (code)
            {
                case 999999:
                case 0:
                    base.ExecuteFunction(code, isDoubleClick);
                    break;
                default:
                    Busy();
                    // The component ID is converted to a non-nullable int, and the function code
                    // becomes the action sent to the panel.
                    new ExecuteActionPanelComponentCommand(this.RenvenorContext, this.AssociatedComponent.ID.ToInt32NotNullable(), code)
                            .Execute()
                            .AttachErrorHandling(this)
                            .Subscribe(_ => Busy(false), err => Busy(false));
                    break;
            }
        }

        public override void ExecuteSpecialCommand(int code, string originalCommandCode = "")
        {
            base.ExecuteSpecialCommand(code, originalCommandCode);
        }
    }
}
