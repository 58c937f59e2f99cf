/*
 * Builds a VideoViewDTO from the given view and the typed Description and saves it through the
 * video service; SaveAndClose receives the call.
 */
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The view actions window: names a video view and saves it (its layout and its panes' cameras)
    /// through the video service; an added view (ids 0) is stored as a new one.
    /// </summary>
    public class ViewActionsWindowViewModel : ChildWindowViewModelBase
    {
        /// <summary>
        /// Everything sent except Description comes from this object, unchanged.
        /// </summary>
        private readonly VideoViewInfo view;
        private readonly ChildWindowMode mode;

        public ViewActionsWindowViewModel(VideoViewInfo view, ChildWindowMode mode)
        {
            this.view = view;
            this.mode = mode;
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public string Description
        {
            get { return GetValue(() => Description); }
            set { SetValue(() => Description, value); }
        }

        public ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", builder => builder.Execute(() =>
                {
                    // State is "Added" only in Add mode and "Modified" in every other mode; Id is
                    // sent as text, e.g. 12 becomes "12".
                    var videoView = new VideoViewDTO
                    {
                        ID = view.Id.ToString(),
                        State = mode == ChildWindowMode.Add ? "Added" : "Modified",
                        VideoViewID = view.VideoViewID,
                        Description = Description,
                        Vendor = view.Vendor,
                        ViewArray = view.ViewArray,
                        Views = view.Views
                    };
                    // SaveAndClose gets the service call, the id that was sent and an operation
                    // name.
                    SaveAndClose(ServiceProvider.Instance.Resolve<IVideoService>().EditVideoView(RenvenorContext.Operator.SdKey, videoView),
                        videoView.ID, "SaveVideoView");
                }));
            }
        }
    }
}
