/*
 * Drives the Web UI's video screens inside the running program through the shared WebUiHost
 * fixture, with host.Run for UI-thread steps, host.WaitFor for polling, and field or handler
 * access by name. Besides the screens, it checks what reached the outside: the video library
 * writes its requests to the file named in EPSL_VIDEO_LOG, and the recorder web service object
 * keeps the calls it received. Each constructor points the seeded recorder at that service's port
 * and logs in only while no main tab exists. Static fields carry an export, a PTZ move and a photo
 * window between the Run lambdas and the WaitFor predicates.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using AForge.Video;
using Nevron.Nov.DataStructures;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.Camera;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.PlayBack;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoHeader;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoLayout;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoSideBar;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.VideoApi;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The Web UI's video jobs from the program's start, logged in as the seeded
    /// operator "video" whose rights open Video and Map. The vendor's video library is the
    /// native stand-in stubs/epSLVideoLibrary; its request log (EPSL_VIDEO_LOG) shows what reached it.
    /// The recorder's web service is the stand-in stubs/VideoRecorder, which the seeded recorder is
    /// pointed at (its port).
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class VideoTests : IClassFixture<WebUiHost>
    {
        /// <summary>
        /// A new GUID in the name gives each run its own log file, so lines from earlier runs are
        /// never read.
        /// </summary>
        private static readonly string VideoLog = Path.Combine(Path.GetTempPath(), "epsl-video-" + Guid.NewGuid().ToString("N") + ".log");
        /// <summary>
        /// Started once, when the class is first used, and shared by every test in it.
        /// </summary>
        private static readonly VideoRecorder.Recorder Recorder = StartRecorder();
        /// <summary>
        /// These statics hold objects made on the UI thread in one Run call and polled in later
        /// calls.
        /// </summary>
        private static VideoExportView export;
        private static Task<bool> move;
        private static CameraView photo;
        private readonly WebUiHost host;

        public VideoTests(WebUiHost host)
        {
            this.host = host;
            // Set in every constructor, so the variable is in place before any test reaches the
            // library.
            Environment.SetEnvironmentVariable("EPSL_VIDEO_LOG", VideoLog);
            // Single expects exactly one stored recorder and throws if there are none or several.
            var dvr = host.Server.Stored("DVRsCameras").Single();
            // The recorder's IpPort is replaced with the port the web service listens on, then
            // written back under key "1".
            dvr.SetElementValue("IpPort", Recorder.Port);
            host.Server.Put("DVRsCameras", "1", dvr);
            // The login happens only once on the shared form; later tests find the session open.
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("video", "video");
            }
        }

        private static VideoRecorder.Recorder StartRecorder()
        {
            var recorder = new VideoRecorder.Recorder();
            recorder.Start();
            return recorder;
        }

        private static IView CurrentView(MainForm form) => form.MainTab.GetTabViewModels().LastOrDefault()?.FirstItem.CurrentView;

        private static VideoView OpenVideo(MainForm form)
        {
            // The Video menu is opened only when the Video view is not already current, so polling
            // does not add tabs.
            if (!(CurrentView(form) is VideoView))
            {
                form.Context.MainTab.AddTabPage(form.Context.Menu.OperationVideoMenu);
            }

            return CurrentView(form) as VideoView;
        }

        /// <summary>
        /// The view list is set only once loading has finished, so null means the view is still
        /// loading.
        /// </summary>
        private static bool VideoLoaded(MainForm form) => OpenVideo(form)?.ViewModel.ViewFieldModelList != null;

        /// <summary>
        /// An empty array while the library has not yet created its log.
        /// </summary>
        private string[] Requests() => File.Exists(VideoLog) ? File.ReadAllLines(VideoLog) : new string[0];

        /// <summary>
        /// Drops the seeded view on the camera grid, as the operator drags it from the side bar.
        /// </summary>
        private static bool DropLobbyView(MainForm form)
        {
            var view = OpenVideo(form);
            // The drop data names the seeded view by its id, 1, the same way the side bar fills it
            // during a drag.
            var data = new NDataObject();
            data.SetData(CVideoDataObject.DataFormat, new CVideoDataObject { VideoDataType = CVideoDataObject.DataType.View, ViewId = 1 });
            var drop = new NDragActionEventArgs();
            // The drag arguments have no public way to set DataObject, so its private field is set
            // by reflection; this breaks if the Nevron type changes that field.
            typeof(NDragActionEventArgs).GetField("<DataObject>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drop, data);
            var content = WebUiHost.Field<VideoContentControl>(view, "contentControl");
            // The content control's private drop handler is called by reflection, as a real drop
            // would call it.
            typeof(VideoContentControl).GetMethod("MainPanel_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(content, new object[] { drop });
            return true;
        }

        /// <summary>
        /// The camera name a pane of the four-camera layout shows.
        /// </summary>
        private static string PaneName(MainForm form, string pane)
        {
            // pane is the field name of a pane in the current layout, such as "camera1"; the
            // pane's camera control holds the name label.
            var camera = WebUiHost.Field<Camera1Layout>(OpenVideo(form).ViewModel.CurrentLayoutControl, pane);
            return WebUiHost.Field<NLabel>(WebUiHost.Field<VideoCameraControl>(camera, "cameraControl"), "nameLabel").Text;
        }

        private static bool LobbyViewPlaying(MainForm form)
        {
            var cameras = OpenVideo(form).ViewModel.CurrentLiveCameraViewModelList;
            // Playing means two cameras are live, none is busy, and the camera manager holds each
            // under its id as that same instance.
            return cameras.Count == 2 && cameras.All(c => !c.IsBusy && form.Context.CameraManager.GetCameraViewModel(c.Id) == c);
        }

        [Fact]
        public void Video1_TheRecordersCamerasAndViewsAreListed()
        {
            host.WaitFor(VideoLoaded);

            // Each camera is written as recorder, name, type and vendor, and sorted, so the
            // listing order does not matter.
            var cameras = host.Run(form => OpenVideo(form).ViewModel.CameraViewModelList
                .Select(c => c.ServerName + "/" + c.CameraName + "/" + c.CameraType + "/" + c.DvrVendor).OrderBy(c => c).ToArray());
            Assert.Equal(new[] { "Lobby recorder/Entrance camera/Default/3", "Lobby recorder/Lobby dome/PTZ/3" }, cameras);
            Assert.Equal(new[] { "Lobby view" }, host.Run(form => OpenVideo(form).ViewModel.ViewFieldModelList.Select(v => v.Description).ToArray()));
            // Single also checks that the one PTZ camera has exactly one preset.
            Assert.Equal("Front door", host.Run(form => OpenVideo(form).ViewModel.CameraViewModelList.Single(c => c.CameraType == CameraTypeEnum.PTZ).Model.Presets.Single().Description));
        }

        [Fact]
        public void Video2_OpeningAViewLaunchesItsCamerasThroughTheVideoLibrary()
        {
            host.WaitFor(VideoLoaded);
            // Dropping the seeded view starts its cameras through the video library.
            host.Run(DropLobbyView);
            host.WaitFor(LobbyViewPlaying);

            // One live view per NVR camera, each told to the library with its camera; the library
            // reported each pane started (no picture), which ended the panes' waiting.
            var displays = Requests().Where(r => r.StartsWith("VideoLiveDisplayView")).ToArray();
            // The library log is filtered to live-display requests; camera 101 must arrive with
            // the loopback address.
            Assert.Contains(displays, r => r.Contains("<PkCamera>101</PkCamera>") && r.Contains("<IPAddress>127.0.0.1</IPAddress>"));
            Assert.Contains(displays, r => r.Contains("<PkCamera>102</PkCamera>"));
            // Dropping the view selects the four-camera layout.
            Assert.Equal(CameraLayoutEnum.Camera4, host.Run(form => OpenVideo(form).ViewModel.CameraLayout));
            // No live camera reports an error message.
            Assert.All(host.Run(form => OpenVideo(form).ViewModel.CurrentLiveCameraViewModelList.Select(c => c.ErrorMessage).ToArray()), Assert.Null);
            Assert.Equal("Lobby dome", host.Run(form => PaneName(form, "camera2")));

            // Clear empties the panes, names included.
            host.Run(form =>
            {
                // Clear is the header control's clear button, reached through two private fields.
                WebUiHost.Field<NButtonBase>(WebUiHost.Field<VideoHeaderControl>(OpenVideo(form), "headerControl"), "clearButton").DoClick();
                return true;
            });
            // Both panes' labels become empty strings.
            Assert.Equal(new[] { "", "" }, host.Run(form => new[] { PaneName(form, "camera1"), PaneName(form, "camera2") }));
        }

        [Fact]
        public void Video3_APlaybackSearchOverAPeriodGivesTheLibrarysRecordedPeriods()
        {
            host.WaitFor(VideoLoaded);
            // The view is dropped again unless it is still playing, because Video2 ends by
            // clearing the panes.
            if (!host.Run(LobbyViewPlaying))
            {
                host.Run(DropLobbyView);
                host.WaitFor(LobbyViewPlaying);
            }

            // Playback is open to the operator, whose playback right is Full.
            Assert.True(host.Run(form => WebUiHost.Field<NButtonBase>(WebUiHost.Field<VideoHeaderControl>(OpenVideo(form), "headerControl"), "playBackButton").Enabled));
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(WebUiHost.Field<VideoHeaderControl>(OpenVideo(form), "headerControl"), "playBackButton").DoClick();
                return true;
            });
            host.WaitFor(form => CurrentView(form) is PlayBackView);
            // A local start time, so the UTC conversion below changes the expected values.
            var start = new DateTime(2024, 1, 5, 8, 0, 0, DateTimeKind.Local);
            // The start is passed as a round-trip "o" string and parsed back inside the UI-thread
            // lambda.
            host.Run((form, at) =>
            {
                var playBack = (PlayBackView)CurrentView(form);
                playBack.ViewModel.StartDate = DateTime.Parse(at);
                playBack.ViewModel.Duration = TimeSpan.FromMinutes(30);
                WebUiHost.Field<NButton>(playBack, "playBackButton").DoClick();
                return true;
            }, start.ToString("o"));

            // Waits until every active playback camera has received metadata from the library's
            // search.
            host.WaitFor(form => ((PlayBackView)CurrentView(form)).ViewModel.ActivePlayBackCameraControlList.All(c => c.PlaybackMetada != null));
            // Each camera gives its number and its single recorded period as OLE Automation dates,
            // sorted so the order does not matter.
            var periods = host.Run(form => ((PlayBackView)CurrentView(form)).ViewModel.ActivePlayBackCameraControlList
                .Select(c => c.CameraNumber + ":" + c.PlaybackMetada.Metadata.Single().StartOADateTime + "-" + c.PlaybackMetada.Metadata.Single().EndOADateTime)
                .OrderBy(p => p).ToArray());
            var utc = start.ToUniversalTime();
            // Both cameras report exactly the searched half hour, converted to UTC: start to start
            // plus 30 minutes.
            Assert.Equal(new[] { "1:" + utc.ToOADate() + "-" + utc.AddMinutes(30).ToOADate(), "2:" + utc.ToOADate() + "-" + utc.AddMinutes(30).ToOADate() }, periods);
            Assert.Contains(Requests(), r => r.StartsWith("VideoPlaybackDisplay") && r.Contains("<CameraNumber>2</CameraNumber>"));
        }

        /// <summary>
        /// Single throws unless exactly one live camera is named "Lobby dome".
        /// </summary>
        private static VideoCameraViewModel Dome(MainForm form) => OpenVideo(form).ViewModel.CurrentLiveCameraViewModelList.Single(c => c.CameraName == "Lobby dome");

        /// <summary>
        /// Each recorded call becomes "name:param=value,..." with its parameters in the order
        /// received.
        /// </summary>
        private string[] RecorderCalls() => Recorder.Requests().Select(r => (string)r.Attribute("name") + ":"
            + string.Join(",", r.Elements("parameter").Select(p => (string)p.Attribute("name") + "=" + p.Value))).ToArray();

        [Fact]
        public void Video4_APresetAPtzMoveAndAnExportReachTheRecordersWebService()
        {
            host.Run(form =>
            {
                // Video3 leaves the playback view open, so it is cancelled here before the Video
                // view is used.
                if (CurrentView(form) is PlayBackView playBack)
                {
                    playBack.Navigation.PopView(ENWindowResult.Cancel, null);
                }

                return true;
            });
            host.WaitFor(VideoLoaded);
            // The view is dropped again unless it is still playing.
            if (!host.Run(LobbyViewPlaying))
            {
                host.Run(DropLobbyView);
                host.WaitFor(LobbyViewPlaying);
            }

            // The dome's preset, dropped from the side bar, moves the camera (the NVR's zero-based
            // number) to it; a move up at the pane's speed.
            host.Run(form =>
            {
                // The drop data starts from the dome camera as the side bar builds it, then is
                // turned into a preset drop for preset "1".
                var data = VideoSideBarControl.InitializeCameraVideoData(Dome(form));
                data.VideoDataType = CVideoDataObject.DataType.Preset;
                data.PresetIndex = "1";
                var drop = new NDragActionEventArgs();
                // An empty data object is set into the private field first, so SetData has
                // something to fill.
                typeof(NDragActionEventArgs).GetField("<DataObject>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drop, new NDataObject());
                drop.DataObject.SetData(CVideoDataObject.DataFormat, data);
                typeof(VideoContentControl).GetMethod("MainPanel_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(WebUiHost.Field<VideoContentControl>(OpenVideo(form), "contentControl"), new object[] { drop });
                return true;
            });
            // Waits until the cameras are idle again after the preset drop.
            host.WaitFor(LobbyViewPlaying);
            // The preset's and the move's calls no longer block the UI thread until the recorder
            // answers: the preset's is waited for, and the move is awaited, not blocked on there.
            Assert.True(SpinWait.SpinUntil(() => RecorderCalls().Length == 1, TimeSpan.FromSeconds(60)));
            // SpinUntil waits, off the UI thread, up to 60 seconds for the preset's one call.
            // MoveCamera returns a task kept in move, and the != null test only gives Run a bool
            // to return.
            host.Run(form => (move = ((CameraManager)form.Context.CameraManager).MoveCamera(Dome(form), "u", Dome(form).IpAddress)) != null);
            host.WaitFor(form => move.IsCompleted);
            // The awaited move reports success.
            Assert.True(host.Run(form => move.Result));
            // The recorder received the preset call first and then the speed call for the upward
            // move.
            Assert.Equal(new[] { "PtzSelectPreset:camera=1,preset=1", "PtzSpeed:camera=1,pan=0,tilt=50,zoom=0" }, RecorderCalls());

            // An export of the dome's last minute, from the export window, ends with its status
            // and the recorder's file; the export is then destroyed on the recorder (the client
            // logs that answer in its working folder).
            var folder = Path.Combine(Path.GetTempPath(), "video-export-" + Guid.NewGuid().ToString("N"));
            // A fresh folder becomes the working directory, because the client writes its export
            // log there; the finally block restores it and deletes the folder.
            Directory.CreateDirectory(folder);
            var workingFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                host.Run((form, file) =>
                {
                    var dome = Dome(form);
                    dome.ExportVideoFileName = "lobby.mp4";
                    dome.ExportVideoFilePath = file;
                    dome.ExportEndOADate = DateTime.Now.ToOADate();
                    dome.ExportStartOADate = DateTime.Now.AddMinutes(-1).ToOADate();
                    // Constructing the export window starts the export of the dome's last minute.
                    export = new VideoExportView(dome);
                    return true;
                }, Path.Combine(folder, "lobby.mp4"));
                // The export is done when it is no longer exporting and the label shows the
                // success text with the file name.
                host.WaitFor(form => !export.IsExporting
                    && WebUiHost.Field<NLabel>(export, "descriptionLabel").Text == string.Format(SR.VideoPlaybackExportSuccessDescription, "lobby.mp4"));
                // ExportCreate must have been called with the cameras parameter of 2.
                Assert.Contains("cameras=2", RecorderCalls().Single(c => c.StartsWith("ExportCreate:")));
                // The downloaded file is read as XML, and its root must carry the name
                // ExportCreate.
                Assert.Equal("ExportCreate", (string)XElement.Parse(File.ReadAllText(Path.Combine(folder, "lobby.mp4"))).Attribute("name"));
                // More than one entry in the folder means the client's log has appeared beside the
                // exported file.
                host.WaitFor(form => Directory.EnumerateFileSystemEntries(Environment.CurrentDirectory).Count() > 1);
                Assert.Contains("ExportDestroy:export=1", RecorderCalls());
            }
            finally
            {
                // Restored before the folder is deleted, so the delete does not target the current
                // directory.
                Environment.CurrentDirectory = workingFolder;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Video5_ACameraWhoseAddressAndAlternateBothTimeOutIsNotReportedConnected()
        {
            // The camera list must be loaded before the first camera is copied from it.
            host.WaitFor(VideoLoaded);
            // A listener that accepts nothing, its one-place queue taken, lets the next connects
            // time out.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, and a backlog of 0 leaves the listener no
            // spare queue place.
            listener.Start(0);
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // This first client takes the queue place and is kept open for the whole check.
            using (new TcpClient("127.0.0.1", port))
            {
                Assert.False(host.Run((form, at) =>
                {
                    // A copy of the first listed camera whose main and alternate addresses both
                    // point at the full listener.
                    var camera = new VideoCameraViewModel(OpenVideo(form).ViewModel.CameraViewModelList.First())
                        { IpAddress = "127.0.0.1", CommPort = at, AlternateIpAddress = "127.0.0.1", AlternateCommPort = at };
                    // The private connection test is called by reflection, and its isConnected
                    // result must be false.
                    return ((CameraStructure)typeof(CameraManager).GetMethod("TestConnection", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form.Context.CameraManager, new object[] { camera, false })).isConnected;
                }, port));
            }

            // Stopped only after the client has been disposed.
            listener.Stop();
        }

        [Fact]
        public void Video6_AWebcamFrameFromTheCaptureThreadIsShownOnTheUiThread()
        {
            // The frame arrives while the UI thread is busy (in this call): the photo window's feed
            // is not changed from the capture thread, but once the UI thread is free.
            Assert.True(host.Run(form =>
            {
                // The photo window is built on the UI thread and kept in a static field for the
                // later wait.
                photo = new CameraView();
                var frame = new NewFrameEventArgs();
                // The frame's private field is set to a 4 by 4 bitmap, since the arguments have no
                // public way to set it.
                typeof(NewFrameEventArgs).GetField("<Frame>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, new System.Drawing.Bitmap(4, 4));
                // The frame handler is called on a new thread, as the capture would call it.
                var capture = new Thread(() => typeof(CameraView).GetMethod("Video_NewFrame", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(photo, new object[] { null, frame }));
                capture.Start();
                // Join blocks the UI thread until the handler returns, so the handler must not
                // wait for the UI thread.
                capture.Join();
                // Right after the handler returns, the feed still has no image.
                return WebUiHost.Field<NImageBox>(photo, "cameraFeedImageBox").Image == null;
            }));
            // Once the UI thread is free, the image appears and the snapshot button is enabled.
            host.WaitFor(form => WebUiHost.Field<NImageBox>(photo, "cameraFeedImageBox").Image != null && WebUiHost.Field<NButton>(photo, "takeSnapshotButton").Enabled);
        }

        [Fact]
        public void Video7_APtzMoveToAnAddressNoRecorderHasFails()
        {
            host.WaitFor(VideoLoaded);
            host.Run(form => (move = ((CameraManager)form.Context.CameraManager).MoveCamera(OpenVideo(form).ViewModel.CameraViewModelList.First(), "u", "10.0.0.9")) != null);
            host.WaitFor(form => move.IsCompleted);
            // The move ends with false instead of throwing.
            Assert.False(host.Run(form => move.Result));
        }

        [Fact]
        public void Video8_AnExportThatFailsIsReportedAsFailed()
        {
            host.WaitFor(VideoLoaded);
            var folder = Path.Combine(Path.GetTempPath(), "video-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var workingFolder = Environment.CurrentDirectory;
            // The working directory is switched to a fresh folder for the client's logs; the
            // finally block restores it and deletes the folder.
            Environment.CurrentDirectory = folder;
            try
            {
                // An NVR export into a folder that does not exist: the recorder makes the export,
                // but its download cannot be written. Then an HDVR export of a camera whose
                // recorder (address and name) is not loaded.
                foreach (var vendor in new[] { "3", "1" })
                {
                    host.Run((form, dvrVendor) =>
                    {
                        // A copy of the first camera with the vendor for this pass and a recorder
                        // name that no loaded recorder has.
                        var camera = new VideoCameraViewModel(OpenVideo(form).ViewModel.CameraViewModelList.First()) { DvrVendor = dvrVendor, ServerName = "Parking recorder" };
                        camera.ExportVideoFileName = "lobby.mp4";
                        // The "missing" subfolder is never created, so the download has nowhere to
                        // be written.
                        camera.ExportVideoFilePath = Path.Combine(Environment.CurrentDirectory, "missing", "lobby.mp4");
                        camera.ExportEndOADate = DateTime.Now.ToOADate();
                        camera.ExportStartOADate = DateTime.Now.AddMinutes(-1).ToOADate();
                        export = new VideoExportView(camera);
                        return true;
                    }, vendor);
                    // Waits for each export to end before its label is read.
                    host.WaitFor(form => !export.IsExporting);
                    // Both vendors end with the no-data text for the file name.
                    Assert.Equal(string.Format(SR.NoDataAvailable, "lobby.mp4"), host.Run(form => WebUiHost.Field<NLabel>(export, "descriptionLabel").Text));
                }
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
                Directory.Delete(folder, true);
            }
        }
    }
}
