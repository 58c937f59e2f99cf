extern alias Desktop;
extern alias StandIn;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Video;
using Desktop::Renvenor.Entrapass.Business.Video.Playback;
using Desktop::Renvenor.Entrapass.Business.Video.Ptz;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Video;
using Renvenor.Entrapass.ViewModels.Operation.Video.Ptz;
using Xunit;
using Operator = Desktop::Renvenor.Entrapass.Business.Models.Operator;
using Server = StandIn::SmartService.Server;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's video screen after a login as the operator video, against the SmartService
    /// stand-in with the program's seed. The windows the screen opens are WPF and cannot show under Mono, nor
    /// can the window service load (its interface names WPF's Window): the tests act on the windows' view
    /// models.
    /// </summary>
    public class VideoScreenTests : IClassFixture<CardsTests.StandInWithSeed>
    {
        private readonly Server server;

        public VideoScreenTests(CardsTests.StandInWithSeed fixture)
        {
            server = fixture.Server;
            SmartServiceFixture.StartClient(server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "video", "video").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                System.Threading.Thread.Sleep(20);
            Assert.True(condition());
        }

        /// <summary>
        /// The video screen lists the server's views. "Add view" (AddVideoAsAViewCommand) opens the view actions
        /// window over the screen's layout and panes; the window service cannot load under Mono (its interface
        /// names WPF's Window), so the test gives the window the view as the command makes it, a 2x2 layout with
        /// the lobby dome in its second pane, and the user names and saves it: the server holds the new view
        /// with its pane, and the screen lists it again as the command's callback does.
        /// </summary>
        [Fact]
        public void TheVideoScreenListsTheServersViewsAndAViewAddedIsSaved()
        {
            var screen = new VideosViewModel { SelectedMode = VideoViewPanelMode.View2X2 };
            WaitFor(() => screen.VideosViewsViewModel.VideoViews != null);
            Assert.Contains(screen.VideosViewsViewModel.VideoViews, view => view.Description == "Lobby view");

            var view = new VideoViewInfo { VideoViewID = 0, Id = 0, Vendor = "0", ViewArray = (int)screen.SelectedMode };
            var pane = new CameraStructure(new DisplayCameraDTO { ID = "102", Description = "Lobby dome", IPAddress = "127.0.0.1", DvrVendor = "3", ExtraInfo = "2" })
                .ToViewDto();
            pane.Position = "1";
            view.Views.Add(pane);
            var window = new ViewActionsWindowViewModel(view, ChildWindowMode.Add) { Description = "Dome view" };
            var closed = window.OnClose.Replay(1);
            closed.Connect();

            window.SaveCommand.Execute(null);

            Assert.Equal(WindowResult.OK, closed.Timeout(TimeSpan.FromSeconds(30)).First().WindowResult);
            var saved = server.Stored("VideoViews").Single(stored => (string)stored.Element("Description") == "Dome view");
            Assert.Equal("1", (string)saved.Element("ViewArray"));
            Assert.Equal("102", (string)saved.Element("Views").Elements("View").Single(p => (string)p.Element("Position") == "1").Element("PkCamera"));
            screen.VideosViewsViewModel.GetListOfLightVideoViews();
            WaitFor(() => screen.VideosViewsViewModel.VideoViews.Any(listed => listed.Description == "Dome view"));
        }

        /// <summary>
        /// The playback screen: a search of an hour from 14:00 in its date and time selection hands the
        /// players the period 13:54 to 15:00 (the start widened by a tenth of the duration).
        /// </summary>
        [Fact]
        public void APlaybackSearchOverAPeriodHandsItsCriteriaToThePlayback()
        {
            var playback = new VideoPlaybackSearchViewModel();
            playback.PlaybackDateAndTimeViewModel.StartDate = new DateTime(2024, 1, 5);
            playback.PlaybackDateAndTimeViewModel.StartTime = new TimeSpan(14, 0, 0);
            playback.PlaybackDateAndTimeViewModel.Duration = TimeSpan.FromHours(1);

            playback.PlaybackDateAndTimeViewModel.StartButtonCommand.Execute(null);

            Assert.Equal(new DateTime(2024, 1, 5, 13, 54, 0), playback.VideoPlaybackViewModel.SearchCriteria.StartTime);
            Assert.Equal(new DateTime(2024, 1, 5, 15, 0, 0), playback.VideoPlaybackViewModel.SearchCriteria.EndTime);
        }

        /// <summary>
        /// While the players load, the date and time selection is busy too; its cancel stops the loading.
        /// </summary>
        [Fact]
        public void CancellingTheDateSelectionStopsThePlayersLoading()
        {
            var playback = new VideoPlaybackSearchViewModel();
            playback.VideoPlaybackViewModel.IsBusy = true;
            Assert.True(playback.PlaybackDateAndTimeViewModel.IsBusy);

            playback.PlaybackDateAndTimeViewModel.CancelCommand.Execute(null);

            Assert.False(playback.VideoPlaybackViewModel.IsBusy);
            Assert.False(playback.PlaybackDateAndTimeViewModel.IsBusy);
        }

        /// <summary>
        /// The playback's timeline shows the selected camera's recording (10:00 to 11:00); a time played within
        /// it lets the players go on, a time played past it pauses them.
        /// </summary>
        [Fact]
        public void ThePlayersPauseWhenTheTimePlayedLeavesTheTimeline()
        {
            var cameras = new Subject<ViewInfoViewModel>();
            var players = new Players();
            var timeline = new VideoTimelineViewModel(cameras, Observable.Return(false), players)
            {
                MetadataTimelines = new ObservableCollection<VideoMetadataViewModel>()
            };
            cameras.OnNext(null);
            cameras.OnNext(null);
            cameras.OnNext(new ViewInfoViewModel { StartDate = new DateTime(2024, 1, 5), StartTime = TimeSpan.FromHours(10), Duration = TimeSpan.FromHours(1) });

            players.Time.OnNext(new DateTime(2024, 1, 5, 10, 30, 0));
            Assert.Empty(players.States);
            players.Time.OnNext(new DateTime(2024, 1, 5, 11, 30, 0));

            Assert.Equal(new DateTime(2024, 1, 5, 11, 30, 0), timeline.CurrentTime);
            Assert.Equal(VideoState.Paused, Assert.Single(players.States));
        }

        /// <summary>
        /// A camera whose recording has a start but no duration is selected without failing; the timeline keeps its
        /// window.
        /// </summary>
        [Fact]
        public void ACameraWithoutDurationIsSelected()
        {
            var cameras = new Subject<ViewInfoViewModel>();
            var timeline = new VideoTimelineViewModel(cameras, Observable.Return(false), new Players())
            {
                MetadataTimelines = new ObservableCollection<VideoMetadataViewModel>()
            };
            cameras.OnNext(null);
            cameras.OnNext(null);
            var camera = new ViewInfoViewModel { StartDate = new DateTime(2024, 1, 5), StartTime = TimeSpan.FromHours(10) };

            cameras.OnNext(camera);

            Assert.Same(camera, timeline.SelectedCamera);
            Assert.Equal(default(DateTime), timeline.CameraStartTime);
        }

        /// <summary>
        /// A timeline made without players (each camera's own time drives it) zooms and pauses without failing.
        /// </summary>
        [Fact]
        public void ATimelineWithoutPlayersZoomsAndPauses()
        {
            var timeline = new VideoTimelineViewModel(new Subject<ViewInfoViewModel>(), Observable.Return(false), null)
            {
                MetadataTimelines = new ObservableCollection<VideoMetadataViewModel>()
            };

            timeline.ZoomLevel = TimelineZoomFactor.X2;
            timeline.ZoomLevel = TimelineZoomFactor.X4;
            timeline.PauseCameraCommand.Execute(null);
            timeline.SetCameraPositionCommand.Execute(new DateTime(2024, 1, 5, 10, 30, 0));

            Assert.Equal(TimelineZoomFactor.X4, timeline.ZoomLevel);
        }

        /// <summary>
        /// The eight-pane layout is a layout of its own, not the mode None, by value and by name.
        /// </summary>
        [Fact]
        public void TheEightPaneLayoutIsNotNone()
        {
            Assert.NotEqual(VideoViewPanelMode.None, VideoViewPanelMode.View8Panes);
            Assert.Equal("View8Panes", VideoViewPanelMode.View8Panes.ToString());
            Assert.Equal("None", VideoViewPanelMode.None.ToString());
        }

        /// <summary>
        /// The desktop client's PTZ goes to the camera's player (the video packages' library), not to the
        /// server: the preset window hands its actions to the player's. "Go to preset" moves the camera to the
        /// selected preset and closes the window. (The window's other commands first open a window, which the
        /// window service cannot under Mono.)
        /// </summary>
        [Fact]
        public void GoingToThePresetSelectedMovesTheCameraThere()
        {
            var moves = new List<int>();
            var window = new PTZPresetSettingsWindowViewModel(Camera("3"), moves.Add, null,
                () => new[] { new PtzPreset { Number = 4, Name = "Gate" } });
            var closed = window.OnClose.Replay(1);
            closed.Connect();
            window.SelectedPreset = window.Presets.Single();

            window.GotoPresetCommand.Execute(null);

            Assert.Equal(new[] { 4 }, moves);
            Assert.Equal(WindowResult.Yes, closed.Timeout(TimeSpan.FromSeconds(5)).First().WindowResult);
        }

        /// <summary>
        /// The playback's players as the timeline sees them: the time they play, the states asked of them.
        /// </summary>
        private sealed class Players : IVideoPlaybackSynchronizer
        {
            public Subject<DateTime> Time { get; } = new Subject<DateTime>();

            public List<VideoState> States { get; } = new List<VideoState>();

            public IObservable<DateTime> ObserveCurrentTime()
            {
                return Time;
            }

            public void SetVideoState(VideoState state)
            {
                States.Add(state);
            }

            public void SetDesiredTime(DateTime time)
            {
            }
        }

        private static CameraStructure Camera(string vendor)
        {
            return new CameraStructure(new DisplayCameraDTO { ID = "102", Description = "Lobby dome", DvrVendor = vendor });
        }
    }
}
