/*
 * Shows a virtual keypad row as enabled or disabled based on its connection, comm state and
 * result, and recomputes whenever one of those three model properties changes.
 */
using System.ComponentModel;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems
{
    public class VirtualKeypadGridViewItemViewModel : IntrusionGridViewItemViewModel
    {
        public VirtualKeypadGridViewItemViewModel(PanelComponentStateItemModel model) : base(model)
        {
        }

        protected override void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentConnected) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentCommState) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.Result))
            {
                SetStatus();
            }
        }


        protected override void SetStatus()
        {
            // All three conditions must hold for the normal icon, and any one failing gives the
            // disabled icon. SubStatusImage is not written by this class.
            if (!Model.PanelComponentConnected || !Model.PanelComponentCommState || Model.Result != ComponentStateResultType.Success)
            {
                StatusImage = CResources.Image_Devices_virtual_keypad_disabled_png;
                return;
            }

            StatusImage = CResources.Image_Devices_virtual_keypad_normal_png;
        }
    }
}
