/*
 * Loads the maps and cameras that the association control offers, and turns the control's selected
 * combo-box items into the controller model's Graphic and VideoView ids. SetAsync fills the two
 * sorted lists and records the entries that match the stored ids. The item setters then push each
 * pick, or 0 when the box is cleared, into KtesModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views;
using Renvenor.Entrapass.Web.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesAssociation
{
    public class KtesAssociationViewModel : ViewModelBase
    {
        #region Constructor

        public KtesAssociationViewModel(KtesControllerViewModel model)
        {
            ControllerViewModel = model;
            Maps = new List<MapFieldModel>();
            DisplayVideoViews = new List<CameraModel>();
        }

        #endregion

        #region Properties
        public KtesControllerViewModel ControllerViewModel { get; set; }
        public IList<MapFieldModel> Maps { get; set; }
        public IList<CameraModel> DisplayVideoViews { get; set; }
        public MapFieldModel SelectedMap
        {
            get { return GetProperty<MapFieldModel>(); }
            set { SetProperty(value); }
        }
        public CameraModel SelectedDisplayVideoView
        {
            get { return GetProperty<CameraModel>(); }
            set { SetProperty(value); }
        }
        public NComboBoxItem MapSelectedItem
        {
            get => GetProperty<NComboBoxItem>();
            // Stores the item, then copies its Tag, the GraphicId the control attached, into
            // Graphic as an int. A null item sets Graphic to 0.
            set
            {
                SetProperty(value);

                if (value == null)
                {
                    ControllerViewModel.KtesModel.Graphic = 0;
                    return;
                }

                ControllerViewModel.KtesModel.Graphic = (int)value.Tag;
            }
        }

        public NComboBoxItem CameraSeletedItem
        {
            get => GetProperty<NComboBoxItem>();
            // Works like MapSelectedItem, but writes the camera Id into VideoView, or 0 when the
            // item is null.
            set
            {
                SetProperty(value);

                if (value == null)
                {
                    ControllerViewModel.KtesModel.VideoView = 0;
                    return;
                }

                ControllerViewModel.KtesModel.VideoView = (int)value.Tag;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends to the lists without clearing them, so it is meant to run once per view model;
        /// the control's dataLoaded flag calls it only on the first resume.
        /// </summary>
        public async Task SetAsync(CancellationToken cancellationToken)
        {
            var maps = await ApplicationContext.Current.MapService.GetListAsync(MapExtraFieldType.None, cancellationToken);

            // Maps are added sorted by Description. SelectedMap then becomes the map whose
            // GraphicId equals the stored Graphic, or -1 when Graphic has no value, and stays null
            // if none matches.
            if (maps.Any())
            {
                foreach (var map in maps.OrderBy(m => m.Description))
                {
                    Maps.Add(map);
                }

                //Selection
                SelectedMap = Maps.FirstOrDefault(bc => bc.GraphicId == ControllerViewModel.KtesModel.Graphic.GetValueOrDefault(-1));
            }

            var displayVideoViews = await ApplicationContext.Current.VideoService.GetListOwnerByAsync(0, false, true, CameraExtraFieldType.None, cancellationToken);
            // Cameras are ordered by Component, then by Description within each Component.
            displayVideoViews = displayVideoViews.ToList().OrderBy(camera => camera.Component).ThenBy(camera => camera.Description);
            // SelectedDisplayVideoView is chosen the same way, by matching Id against VideoView or
            // -1.
            if (displayVideoViews.Any())
            {
                foreach (var displayVideoView in displayVideoViews)
                {
                    DisplayVideoViews.Add(displayVideoView);
                }

                //Selection
                SelectedDisplayVideoView = DisplayVideoViews.FirstOrDefault(bc => bc.Id == ControllerViewModel.KtesModel.VideoView.GetValueOrDefault(-1));
            }

        }

        #endregion

    }
}
