using System;
using System.Globalization;
using System.Linq;
using Indeed;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video;

namespace Renvenor.Entrapass.ViewModels.Commands.Video
{
    /// <summary>
    /// Opens the view actions dialog in Add mode with a view built from the current camera layout.
    /// </summary>
    internal class AddVideoAsAViewCommand : IAsyncModelCommand<VideosViewModel, WindowResultArgs>
    {
        /// <summary>
        /// Requires "SelectedMode" property to be set in the given view model.
        /// </summary>
        /// <returns>A data object containing "VideoViewInfo" object.</returns>
        public IAsyncData<WindowResultArgs> Apply(VideosViewModel model)
        {
            var viewActionWindowViewModel = Prepare(model);
            IRadWindowService<WindowType> windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // The help key is the class name, so renaming this class changes which help topic
            // opens.
            return windowService.ShowDialogWindow(WindowType.ViewActions, new ViewActionsWindowViewModel(viewActionWindowViewModel, ChildWindowMode.Add) { HelpKey = GetType().Name }, model.Owner);
        }

        /// <summary>
        /// Prepare the view info object based on the given viewmodel. Also calls the mapping code in the SelectedViewModel's CameraInfo
        /// </summary>
        /// <param name="model">View model given by the GUI</param>
        /// <returns>View info object based on the video components given by the GUI.</returns>
        private VideoViewInfo Prepare(VideosViewModel model)
        {
            // Ids are zero so the view is treated as new.
            var viewInfo = new VideoViewInfo { VideoViewID = 0, Id = 0, Vendor = "0" };

            // The layout mode is stored as its integer value.
            viewInfo.ViewArray = (int)model.SelectedMode;

            // Reads exactly 16 tiles, so ViewInfoViewModels must hold at least 16 entries or
            // ElementAt throws.
            for (int i = 0; i < 16; i++)
            {
                // Tile index and stored position are the same, so an empty tile leaves a gap;
                // tiles 0, 2 and 5 filled give positions "0", "2", "5".
                ViewInfoViewModelToViewDto(model, viewInfo, i, i);
            }

            return viewInfo;
        }

        /// <summary>
        /// Map design time video item to an entity type "ViewDto Object". Also, adds it to the views list in view info object.
        /// </summary>
        /// <param name="videoViewInfo">View info object to put the ViewDto object into.</param>
        /// <param name="viewInfoIndex">Current index of the ViewInfoViewModel</param>
        /// <param name="viewDtoPosition">Current index of the ViewDto Object</param>
        /// <param name="viewModel">Model to pull the view generated information from.</param>
        private void ViewInfoViewModelToViewDto(VideosViewModel viewModel, VideoViewInfo videoViewInfo, int viewInfoIndex, int viewDtoPosition)
        {
            var cameraStructure = viewModel.ViewInfoViewModels.ElementAt(viewInfoIndex).CameraInfo;

            // Tiles with no camera add nothing to Views.
            if (cameraStructure != null)
            {
                var viewDto = viewModel.ViewInfoViewModels.ElementAt(viewInfoIndex).CameraInfo.ToViewDto();
                // Invariant culture keeps the position a plain digit string on any locale.
                viewDto.Position = viewDtoPosition.ToString(CultureInfo.InvariantCulture);
                videoViewInfo.Views.Add(viewDto);
            }
        }
    }
}
