/*
 * Holds the map and camera lists for the association control and turns combo-box selections into
 * the controller model's Graphic and VideoView ids. SetAsync fetches both lists from the
 * application services, sorts them, appends them, and records the entries that match the
 * controller's current ids. Because the lists are appended to and not replaced, a caller reloading
 * must clear them first.
 */
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.Association
{
    public class AssociationViewModel : ViewModelBase
    {
        public AssociationViewModel(ControllerViewModel model)
        {
            this.ControllerViewModel = model;
            this.Maps = new List<MapFieldModel>();
            this.DisplayVideoViews = new List<CameraModel>();
        }

        public ControllerViewModel ControllerViewModel { get; set; }

        public IList<MapFieldModel> Maps { get; set; }

        public IList<CameraModel> DisplayVideoViews { get; set; }

        /// <summary>
        /// Set only by SetAsync. The control binds to MapSelectedItem, not to this.
        /// </summary>
        public MapFieldModel SelectedMap
        {
            get => this.GetProperty<MapFieldModel>(nameof(SelectedMap));
            set => this.SetProperty(value, nameof(SelectedMap));
        }

        public CameraModel SelectedDisplayVideoView
        {
            get => this.GetProperty<CameraModel>(nameof(SelectedDisplayVideoView));
            set => this.SetProperty(value, nameof(SelectedDisplayVideoView));
        }

        public NComboBoxItem MapSelectedItem
        {
            get => this.GetProperty<NComboBoxItem>(nameof(MapSelectedItem));
            set
            {
                // The item's Tag must be a boxed int, or the cast below throws. For example, an
                // item tagged 12 sets Graphic to 12, and null sets it to 0.
                this.SetProperty(value, nameof(MapSelectedItem));
                if (value == null)
                {
                    this.ControllerViewModel.ControllerModel.Graphic = 0;
                }
                else
                {
                    this.ControllerViewModel.ControllerModel.Graphic = (int)value.Tag;
                }
            }
        }

        public NComboBoxItem CameraSeletedItem
        {
            get => this.GetProperty<NComboBoxItem>(nameof(CameraSeletedItem));
            set
            {
                // Same rule as MapSelectedItem, applied to VideoView: null gives 0, otherwise the
                // item's int Tag.
                this.SetProperty(value, nameof(CameraSeletedItem));
                if (value == null)
                {
                    this.ControllerViewModel.ControllerModel.VideoView = 0;
                }
                else
                {
                    this.ControllerViewModel.ControllerModel.VideoView = (int)value.Tag;
                }
            }
        }

        public async Task SetAsync(CancellationToken cancellationToken)
        {
            var maps = await ApplicationContext.Current.MapService.GetListAsync(MapExtraFieldType.None, cancellationToken);
            // An empty result leaves Maps empty and SelectedMap unchanged.
            if (maps.Any())
            {
                foreach (var map in maps.OrderBy(m => m.Description))
                {
                    this.Maps.Add(map);
                }

                // A null Graphic is compared as -1. If more than one map matches, the first in
                // description order wins.
                this.SelectedMap = this.Maps.FirstOrDefault(bc => bc.GraphicId == this.ControllerViewModel.ControllerModel.Graphic.GetValueOrDefault(-1));
            }

            // Cameras are fetched whatever the map result was.
            var displayCamera = await ApplicationContext.Current.VideoService.GetListOwnerByAsync(0, false, true, CameraExtraFieldType.None, cancellationToken);
            // The cameras are sorted by Component, then by Description. For example, two cameras
            // with the same Component are ordered by their descriptions.
            displayCamera = displayCamera.ToList().OrderBy(camera => camera.Component).ThenBy(camera => camera.Description);
            if (displayCamera.Any())
            {
                foreach (var camera in displayCamera)
                {
                    this.DisplayVideoViews.Add(camera);
                }

                // A null VideoView is compared as -1. The first matching camera in sorted order
                // becomes the selection.
                this.SelectedDisplayVideoView = this.DisplayVideoViews.FirstOrDefault(bc => bc.Id == this.ControllerViewModel.ControllerModel.VideoView.GetValueOrDefault(-1));
            }
        }
    }
}
