namespace Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack
{
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Resources;
    using Renvenor.Entrapass.Web.UI.Tabs;

    /// <summary>
    /// Playback of the video view's cameras: the period's playback button above the playback
    /// layout, which shows the layout of the video view over the playback copies of its cameras.
    /// </summary>
    public class PlayBackView : TabViewBase
    {
        private readonly PlayBackViewModel viewModel;
        private PlayBackLayoutControl layoutControl;
        private NStackPanel topPanel;
        private NButton playBackButton;

        public PlayBackView(VideoViewModel videoViewModel) : base("Video Playback")
        {
            IsScrollable = false;
            viewModel = new PlayBackViewModel(videoViewModel);
            viewModel.PlayBackCameraLayout = videoViewModel.CurrentLayoutControl;
            viewModel.PlayBackCameraLayoutWidget = videoViewModel.CurrentLayoutControl.GetWidget();

            layoutControl = CreateControl(() => new PlayBackLayoutControl(viewModel));
            playBackButton = new NButton(SR.Playback);
            playBackButton.Click += args => viewModel.GetPlaybackMetadata();
            topPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            topPanel.Add(playBackButton);
        }

        public PlayBackViewModel ViewModel => viewModel;

        public override NWidget GetCenterWidget() => layoutControl.GetWidget();

        public override NWidget GetTopWidget() => topPanel;
    }
}
