/*
 * Holds the lists and selections behind the door association screen. SetAsync fills Maps, sorted
 * by Description, and DisplayVideoViews, sorted by Component and then Description, from the map
 * and video services. It then records the entries that match the door's current Graphic and
 * VideoView. The two selected-item properties turn a combo box item back into the door model,
 * writing the item's Tag id, or 0 when the selection is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Operation.Door;
using Renvenor.Entrapass.Web.UI.Mvvm;
using System.Threading;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.Web.UI.Controls.Door.Association
{
    public class DoorAssociationViewModel : ViewModelBase
    {
        #region Constructors

        public DoorAssociationViewModel(DoorViewModel doorModel)
        {
            DoorViewModel = doorModel;

            Maps = new List<MapFieldModel>();
            DisplayVideoViews = new List<CameraModel>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Its DoorModel is the object the selected-item setters write into.
        /// </summary>
        public DoorViewModel DoorViewModel { get; set; }

        public IList<MapFieldModel> Maps { get; set; }

        public IList<CameraModel> DisplayVideoViews { get; set; }


        public MapFieldModel SelectedMap
        {
            get => GetProperty<MapFieldModel>();
            set => SetProperty(value);
        }

        public CameraModel SelectedDisplayVideoView
        {
            get => GetProperty<CameraModel>();
            set => SetProperty(value);
        }

        public NComboBoxItem MapSelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                // A cleared selection stores 0 rather than null. Otherwise the Tag is read back as
                // the int id the control stored in it.
                if (value == null)
                {
                    DoorViewModel.DoorModel.Graphic = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.Graphic = (int)value.Tag;
                }
            }
        }

        public NComboBoxItem DisplayVideoViewSelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            set
            {
                SetProperty(value);

                // Same rule as MapSelectedItem, applied to VideoView.
                if (value == null)
                {
                    DoorViewModel.DoorModel.VideoView = 0;
                }
                else
                {
                    DoorViewModel.DoorModel.VideoView = (int)value.Tag;
                }
            }
        }

        #endregion

        #region Methods

        public async Task SetAsync(CancellationToken cancellationToken)
        {
            // Maps
            var maps = await ApplicationContext.Current.MapService.GetListAsync(MapExtraFieldType.Default, cancellationToken: cancellationToken);
            if (maps.Any())
            {
                foreach (var map in maps.OrderBy(m => m.Description))
                {
                    Maps.Add(map);
                }

                // GetValueOrDefault(-1) makes a null Graphic search for GraphicId -1, so a door
                // with no graphic normally gets no SelectedMap. When no maps come back,
                // SelectedMap is not set at all.
                SelectedMap = Maps.FirstOrDefault(bc => bc.GraphicId == DoorViewModel.DoorModel.Graphic.GetValueOrDefault(-1));
            }

            // Display Video Views Cameras
            var cameras = await ApplicationContext.Current.VideoService.GetListOwnerByAsync(0, false, true, CameraExtraFieldType.Default, cancellationToken);
            // ToList materializes the service result once before sorting; for example, cameras
            // (B,"x"), (A,"z") and (A,"y") come out as (A,"y"), (A,"z"), (B,"x").
            cameras = cameras.ToList().OrderBy(camera => camera.Component).ThenBy(camera => camera.Description);

            if (cameras.Any())
            {
                foreach (var camera in cameras)
                {
                    DisplayVideoViews.Add(camera);
                }

                // Compares Id with VideoView directly, so a null VideoView matches no camera.
                SelectedDisplayVideoView = DisplayVideoViews.FirstOrDefault(bc => bc.Id == DoorViewModel.DoorModel.VideoView);
            }
        }

        #endregion
    }
}
