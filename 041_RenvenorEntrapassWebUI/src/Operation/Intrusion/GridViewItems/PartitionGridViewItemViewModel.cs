/*
 * Chooses the icons a grid row shows for one intrusion panel partition, based on the partition
 * state held in a PanelComponentStateItemModel. The base constructor subscribes
 * Model_PropertyChanged to the model. That handler reruns SetStatus only when the connection, comm
 * state, result or partition description changes. SetStatus rewrites StatusImage and
 * SubStatusImage on each call, so the icons depend only on the model's current values. The
 * lightImage flag swaps the normal and disabled partition icons in the branches that use it.
 */
using System.ComponentModel;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems
{
    public class PartitionGridViewItemViewModel : IntrusionGridViewItemViewModel
    {
        private bool lightImage;

        public PartitionGridViewItemViewModel(PanelComponentStateItemModel model, bool lightImage = false) : base(model)
        {
            this.lightImage = lightImage;
            // Recomputes with the assigned flag; without this call a light row would keep the
            // images chosen for false until the model next changes.
            SetStatus();
        }

        protected override void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentConnected) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentCommState) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.Result) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentStatePartitionDescription))
            {
                SetStatus();
            }
        }


        protected override void SetStatus()
        {
            // Cleared first because only the Triggered and Fire branch sets it; otherwise an alarm
            // badge from an earlier state would remain after the partition returns to Ready or
            // Normal.
            SubStatusImage = null;
            // A disconnected panel, or any result other than Success, ends here before the
            // description is read; for example, with lightImage true the row shows the normal
            // partition icon.
            if (!Model.PanelComponentConnected || Model.Result != ComponentStateResultType.Success)
            {
                StatusImage = lightImage ? CResources.Image_Devices_partition_normal_png : CResources.Image_Devices_partition_disabled_png;
                return;
            }

            switch (Model.PanelComponentStatePartitionDescription)
            {
                case PanelComponentStateDescriptionForPartitionType.Normal:
                    StatusImage = lightImage ? CResources.Image_Devices_partition_disabled_png : CResources.Image_Devices_partition_normal_png; 

                    break;

                case PanelComponentStateDescriptionForPartitionType.Ready:
                    StatusImage = CResources.Image_Devices_partition_ready_png;
                    break;

                case PanelComponentStateDescriptionForPartitionType.Armed_Stay:
                case PanelComponentStateDescriptionForPartitionType.Armed_Away:
                    StatusImage = CResources.Image_Devices_partition_warning_png;
                    break;

                case PanelComponentStateDescriptionForPartitionType.Disarm:
                case PanelComponentStateDescriptionForPartitionType.Armed_Zero_Entry_Stay:
                case PanelComponentStateDescriptionForPartitionType.Armed_Zero_Entry_Away:
                case PanelComponentStateDescriptionForPartitionType.Forced_away:
                    StatusImage = CResources.Image_Devices_partition_primary_png;
                    break;

                // This is the only branch that adds a second badge, the alarm icon, alongside the
                // error partition icon.
                case PanelComponentStateDescriptionForPartitionType.Triggered:
                case PanelComponentStateDescriptionForPartitionType.Fire:
                    StatusImage = CResources.Image_Devices_partition_error_png;
                    SubStatusImage = CResources.Image_Devices_Status_alarm_error_png; 
                    break;

                // Comm_Failure and any unlisted description get the same image as the disconnected
                // path above.
                case PanelComponentStateDescriptionForPartitionType.Comm_Failure:
                default:
                    StatusImage = lightImage ? CResources.Image_Devices_partition_normal_png : CResources.Image_Devices_partition_disabled_png;
                    break;
            }
        }
    }
}
