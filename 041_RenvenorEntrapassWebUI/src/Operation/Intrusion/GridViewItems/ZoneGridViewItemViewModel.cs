/*
 * Chooses the icons a grid row shows for one intrusion zone from its PanelComponentStateItemModel.
 * Model_PropertyChanged, subscribed by the base constructor, reruns SetStatus when the connection,
 * comm state, result or zone description changes. SetStatus clears the sub image and takes one of
 * three early exits for an unusable panel. Otherwise it maps the zone description to a main icon
 * plus an optional badge. The lightImage flag swaps the normal and disabled zone icons in the
 * branches that use a ternary.
 */
using System.ComponentModel;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems
{
    public class ZoneGridViewItemViewModel : IntrusionGridViewItemViewModel
    {
        private bool lightImage;

        public ZoneGridViewItemViewModel(PanelComponentStateItemModel model, bool lightImage = false) : base(model)
        {
            this.lightImage = lightImage;
            // This second pass makes the images reflect the assigned lightImage value rather than
            // false.
            SetStatus();
        }

        protected override void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentConnected) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentCommState) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.Result) ||
                e.PropertyName == nameof(PanelComponentStateItemModel.PanelComponentStateZoneDescription))
            {
                SetStatus();
            }
        }


        protected override void SetStatus()
        {
            // Reset so that a badge such as tamper or bypass from a previous state does not carry
            // over into a state that sets none, such as Open or Normal.
            SubStatusImage = null;
            // A disconnected panel and a lost comm state produce the same icon and no badge.
            if (!Model.PanelComponentConnected)
            {
                StatusImage = lightImage ? CResources.Image_Devices_zone_normal_png : CResources.Image_Devices_zone_disabled_png;
                return;
            }

            if (!Model.PanelComponentCommState)
            {
                StatusImage = lightImage ? CResources.Image_Devices_zone_normal_png : CResources.Image_Devices_zone_disabled_png;
                return;
            }

            // Only this specific result is checked, so any other non-success result falls through
            // to the description switch. Here the no-info badge is added, in its normal or
            // disabled form to match lightImage.
            if (Model.Result == ComponentStateResultType.Get_Zone_States_Are_Not_Available)
            {
                StatusImage = lightImage ? CResources.Image_Devices_zone_normal_png : CResources.Image_Devices_zone_disabled_png;
                SubStatusImage = lightImage ? CResources.Image_Devices_Status_no_info_panel_normal_png : CResources.Image_Devices_Status_no_info_panel_disabled_png;
                return;
            }

            switch (Model.PanelComponentStateZoneDescription)
            {
                case PanelComponentStateDescriptionForZoneType.Alarmed:
                case PanelComponentStateDescriptionForZoneType.Fire_Alarm:
                    StatusImage = CResources.Image_Devices_zone_error_png; 
                    SubStatusImage = CResources.Image_Devices_Status_alarm_error_png; 
                    break;

                case PanelComponentStateDescriptionForZoneType.Open:
                    StatusImage = CResources.Image_Devices_zone_primary_png;
                    break;

                case PanelComponentStateDescriptionForZoneType.Tampered:
                    StatusImage = CResources.Image_Devices_zone_error_png; 
                    SubStatusImage = CResources.Image_Devices_Status_tamper_error_png; 
                    break;

                case PanelComponentStateDescriptionForZoneType.Trouble:
                case PanelComponentStateDescriptionForZoneType.Supervisory:
                    StatusImage = CResources.Image_Devices_zone_warning_png; 
                    SubStatusImage = CResources.Image_Devices_Status_troubled_warning_png; 
                    break;

                // Normal and Unknown share the disconnected icon, so a healthy zone and an
                // unreachable one look alike apart from any badge.
                case PanelComponentStateDescriptionForZoneType.Normal:
                case PanelComponentStateDescriptionForZoneType.Unknown:
                    StatusImage = lightImage ? CResources.Image_Devices_zone_normal_png : CResources.Image_Devices_zone_disabled_png;
                    break;

                // Uses the opposite ternary order to Normal: with lightImage false, a bypassed
                // zone shows zone_normal plus the bypass badge.
                case PanelComponentStateDescriptionForZoneType.Bypassed:
                case PanelComponentStateDescriptionForZoneType.Fire_Supervision:
                    StatusImage = lightImage ? CResources.Image_Devices_zone_disabled_png : CResources.Image_Devices_zone_normal_png; 
                    SubStatusImage = CResources.Image_Devices_Status_bypass_error_png; 
                    break;

                // Unlisted descriptions get the same main icon as Bypassed but no badge.
                default:
                    StatusImage = lightImage ? CResources.Image_Devices_zone_disabled_png : CResources.Image_Devices_zone_normal_png; 
                    break;
            }
        }
    }

}
