/*
 * Drives the Web UI's map screens inside the running program through the shared WebUiHost fixture.
 * Each step runs on the UI thread through host.Run, and host.WaitFor polls a predicate until the
 * screen reaches the wanted state. Private fields and handlers of the views are reached by name
 * with WebUiHost.Field and reflection. The constructor logs in only while no main tab exists, and
 * Dispose closes the map and map builder tabs, so each test opens the Map menu again. Test order
 * follows the ByNameOrderer named on the class.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Host;
using Renvenor.Entrapass.Web.UI.Host.PlatformDependent;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.Maps;
using Renvenor.Entrapass.Web.UI.Tabs;
using Xunit;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The Web UI's map jobs from the program's start, logged in as the seeded
    /// operator "maps" whose rights open Map: the seeded maps "Ground floor" (background picture,
    /// Front door and Lobby motion) and "Parking" (Back door).
    /// </summary>
    [TestCaseOrderer("Renvenor.Tests.WebUI.ByNameOrderer", "Renvenor.Tests")]
    public class MapsTests : IClassFixture<WebUiHost>, IDisposable
    {
        /// <summary>
        /// The fixture is shared by every test of the class, so the form, its tabs and the server's
        /// stored data carry over from one test to the next.
        /// </summary>
        private readonly WebUiHost host;

        public MapsTests(WebUiHost host)
        {
            this.host = host;
            // The login happens only while the form has no main tab, which on a shared fixture
            // means before the first test; later tests find the session already open.
            if (host.Run(form => form.MainTab == null))
            {
                host.LogIn("maps", "maps");
            }
        }

        /// <summary>
        /// Closes the map tabs, which stops their maps' state reads (each test opens the Map menu
        /// again).
        /// </summary>
        public void Dispose()
        {
            // Run expects a value from the lambda, so it returns true once the tabs are closed.
            host.Run(form =>
            {
                var tabs = (MainTabControl)form.Context.MainTab;
                // ToList copies the matching tabs first, so closing one does not change the
                // sequence being walked; map builder tabs are closed too, so a test that ends
                // inside the builder leaves nothing open.
                foreach (var tab in tabs.GetTabViewModels().Where(t => t.FirstItem.CurrentView is MapView || t.FirstItem.CurrentView is MapBuilderView).ToList())
                {
                    tabs.CloseTabPageOrUndockedTab(tab);
                }

                return true;
            });
        }

        /// <summary>
        /// The last tab's first item's current view, or null when there is no tab; the helpers
        /// treat it as "what the operator sees".
        /// </summary>
        private static IView CurrentView(MainForm form) => form.MainTab.GetTabViewModels().LastOrDefault()?.FirstItem.CurrentView;

        private static MapView OpenMap(MainForm form)
        {
            // The menu is added only when neither a map nor a builder view is showing, so polling
            // this helper does not open a new tab on each call.
            if (!(CurrentView(form) is MapView) && !(CurrentView(form) is MapBuilderView))
            {
                form.Context.MainTab.AddTabPage(form.Context.Menu.OperationMapMenu);
            }

            // Returns null while the builder is current, which makes the polling predicates fail
            // until the Map view is back.
            return CurrentView(form) as MapView;
        }

        /// <summary>
        /// Reads the view's private field by its name, so renaming that field in MapView breaks
        /// these tests at run time, not at build time.
        /// </summary>
        private static MapViewModel Maps(MapView view) => WebUiHost.Field<MapViewModel>(view, "viewModel");

        private static MapControl ShownMap(MapView view) => WebUiHost.Field<MapControl>(view, "mapControl");

        /// <summary>
        /// The map of that name, selected and read with its objects and their states.
        /// </summary>
        private static bool MapShown(MainForm form, string name)
        {
            // Meant for WaitFor: each false return makes it poll again, and on one of those calls
            // it also selects the map that is asked for.
            var view = OpenMap(form);
            // Fewer than two entries means the two seeded maps are not listed yet.
            if (view == null || Maps(view).Maps.Count() < 2)
            {
                return false;
            }

            if (Maps(view).MapTitle != name)
            {
                // Selecting the entry starts that map's load, and false is returned so a later
                // poll sees the result; Single throws if no map, or more than one, has that
                // description.
                Maps(view).Maps.Single(m => m.Map.Description == name).IsSelected = true;
                return false;
            }

            var map = ShownMap(view);
            // A map counts as shown only when its load has ended, its component states have been
            // read, it has one item per graphic object, and its name matches.
            return !map.IsLoading && map.ViewModel.ComponentStates != null && map.MapItems.Count == map.Map.GraphicObjects.Count
                && map.Map.PrimaryName == name;
        }

        /// <summary>
        /// Lays the map out as the window would (the background box over the map's whole size, one
        /// pixel per map unit).
        /// </summary>
        private static void LayOut(MapControl map)
        {
            // The box is sized to the map's own width and height, one pixel per unit, as the
            // window would size it. A map with no width or height throws here on .Value.
            var background = WebUiHost.Field<NImageBox>(map, "backgroundImageBox");
            background.Width = map.Map.Width.Value;
            background.Height = map.Map.Height.Value;
        }

        [Fact]
        public void Maps1_TheMapListShowsTheSeededMaps()
        {
            // Polls until the Map view exists and lists both seeded maps.
            host.WaitFor(form => OpenMap(form) != null && Maps(OpenMap(form)).Maps.Count() == 2);

            Assert.Equal(new[] { "Ground floor", "Parking" }, host.Run(form => Maps(OpenMap(form)).Maps.Select(m => m.Map.Description).ToArray()));
            Assert.Equal(new[] { 1, 2 }, host.Run(form => Maps(OpenMap(form)).Maps.Select(m => m.Map.GraphicId).ToArray()));
            Assert.Equal(2, host.Run(form => WebUiHost.Field<CListBox>(OpenMap(form), "mapListBox").Items.Count));
            // The seeded operator's rights enable adding, editing and deleting maps.
            Assert.True(host.Run(form => Maps(OpenMap(form)).EnableAdd && Maps(OpenMap(form)).EnableEdit && Maps(OpenMap(form)).EnableDelete));
        }

        [Fact]
        public void Maps2_OpeningAMapShowsItsObjectsWithTheirComponentsStates()
        {
            host.WaitFor(MapShown, "Ground floor");

            // Each object is written as type, id, description, position and orientation, so one
            // array comparison checks them all.
            var objects = host.Run(form => ShownMap(OpenMap(form)).MapItems
                .Select(i => i.MapItem.Component + " " + i.MapItem.Id + " " + i.MapItem.ComponentDescription + " at " + i.MapItem.XPosition + "," + i.MapItem.YPosition + " " + i.MapItem.Orientation)
                .ToArray());
            Assert.Equal(new[] { "Door 1 Front door at 20,40 0", "Input 31 Lobby motion at 100,60 90" }, objects);
            // Checks the byte length of the background picture read with the Ground floor map.
            Assert.Equal(338, host.Run(form => ShownMap(OpenMap(form)).BackgroundImage.ImageBuffer.Length));

            // The seeded states of the front door (locked, closed) and of the motion input (normal).
            Assert.Equal("Lock Close", host.Run(form => ShownMap(OpenMap(form)).ViewModel.DoorStates.Where(s => s.Key.Id == 1).Select(s => s.Value.LockState + " " + s.Value.OpenState).Single()));
            Assert.Equal("Normal", host.Run(form => ShownMap(OpenMap(form)).ViewModel.InputStates.Where(s => s.Key.Id == 31).Select(s => s.Value.State.ToString()).Single()));
        }

        [Fact]
        public void Maps3_TheMapBuilderAddsAnObjectAndSavesTheMapToTheServer()
        {
            // Parking is opened first; the builder then starts from the Parking map and its single
            // object.
            host.WaitFor(MapShown, "Parking");
            host.Run(form =>
            {
                WebUiHost.Field<NButtonBase>(OpenMap(form), "editButton").DoClick();
                return true;
            });
            // The builder is ready when it is no longer busy and shows Parking's one item.
            host.WaitFor(form => CurrentView(form) is MapBuilderView builder && !builder.IsBusy
                && WebUiHost.Field<MapControl>(builder, "mapControl").MapItems.Count == 1);

            // The front door dragged from the builder's tree and dropped at (300, 200) on the map.
            host.Run(form =>
            {
                var builder = (MapBuilderView)CurrentView(form);
                var map = WebUiHost.Field<MapControl>(builder, "mapControl");
                // The drop position is read against the laid-out background, so the layout comes
                // before the drop.
                LayOut(map);
                var frontDoor = WebUiHost.Field<MapBuilderViewModel>(builder, "viewModel").SiteDependantComponents
                    .Single(c => c.MapItem.Component == ComponentType.Door && c.MapItem.Id == 1);
                // The drag arguments built here carry no data object, so the dropped item is
                // handed to the control through MapItemDrop.
                map.MapItemDrop = frontDoor.MapItem;
                var drop = new NDragActionEventArgs { CurrentTargetPosition = new NPoint(300, 200) };
                // The private drop handler is called by reflection; renaming it in MapControl
                // breaks this test at run time.
                typeof(MapControl).GetMethod("MainPanel_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, new object[] { drop });
                return true;
            });
            // The drop is done once the control holds two items.
            host.WaitFor(form => WebUiHost.Field<MapControl>(CurrentView(form), "mapControl").MapItems.Count == 2);

            // A picture of the map's size chosen with Add image (the chooser's Closed comes once its
            // show has returned, after the builder has attached its handler).
            var picture = System.IO.Path.Combine(host.ConfigHome, "parking.png");
            // Writes an 800 by 600 PNG file, which the Add image chooser is then answered with.
            System.IO.Directory.CreateDirectory(host.ConfigHome);
            using (var bitmap = new System.Drawing.Bitmap(800, 600))
            {
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            }

            host.Run((form, path) =>
            {
                // The dialog answer is set inside the UI-thread lambda, and the path is passed in
                // as Run's second argument.
                NOpenFileDialog.Answer = dialog => new[] { path };
                WebUiHost.Field<NButtonBase>(CurrentView(form), "addMapImageButton").DoClick();
                return true;
            }, picture);
            // The picture is taken once the builder's view model reports a background image.
            host.WaitFor(form => WebUiHost.Field<MapBuilderViewModel>(CurrentView(form), "viewModel").BackgroundImageExist);
            host.Run(form =>
            {
                // The answer is cleared before OK, so no later file dialog in the program is
                // answered by this test.
                NOpenFileDialog.Answer = null;
                WebUiHost.Field<COkCancel>(CurrentView(form), "okCancel").OkButton.DoClick();
                return true;
            });

            // After OK the program returns to the Map view, and Parking is read there again.
            host.WaitFor(MapShown, "Parking");
            // The saved map is read from the server's stored Graphics, by its id of 2.
            var parking = host.Server.Stored("Graphics").Single(g => (string)g.Element("GraphicID") == "2");
            Assert.Equal("Parking", (string)parking.Element("PrimaryName"));
            // The seeded Back door keeps its place and comes first; the dropped front door is
            // stored after it with the position the drop gave it.
            Assert.Equal(new[] { "2 12 400,300", "1 12 285,163" }, parking.Element("GraphicObjects").Elements("GraphicObject")
                .Select(o => (string)o.Element("ComponentID") + " " + (string)o.Element("Object") + " " + (string)o.Element("XPosition") + "," + (string)o.Element("YPosition")).ToArray());

            // The Map screen shows the saved map again, as the server has it, with its picture.
            host.WaitFor(form => MapShown(form, "Parking") && ShownMap(OpenMap(form)).MapItems.Count == 2);
            // The shown picture's buffer length equals the PNG file's size, so the picture came
            // back from the server with the same number of bytes.
            Assert.Equal(new System.IO.FileInfo(picture).Length, host.Run(form => (long)ShownMap(OpenMap(form)).BackgroundImage.ImageBuffer.Length));
        }

        [Fact]
        public void Maps4_AMapWithoutANameIsRefusedWithTheValidatorsMessage()
        {
            host.WaitFor(MapShown, "Ground floor");
            host.Run(form =>
            {
                // Add opens the builder on a new, empty map.
                WebUiHost.Field<NButtonBase>(OpenMap(form), "addButton").DoClick();
                return true;
            });
            host.WaitFor(form => CurrentView(form) is MapBuilderView builder && !builder.IsBusy);

            host.Run(form =>
            {
                // Pressing OK with no name entered triggers the naming control's mandatory-field
                // check.
                WebUiHost.Field<COkCancel>(CurrentView(form), "okCancel").OkButton.DoClick();
                return true;
            });

            // The error label shows the resource text for a mandatory field.
            host.WaitFor(form => WebUiHost.Field<NamingControl>(CurrentView(form), "mapNameControl").PrimaryLanguageErrorMessageLabel.Text == Renvenor.Entrapass.Web.UI.Resources.SR.MandatoryField);
            // The server still stores only the two seeded maps, so the refused map was not saved.
            Assert.Equal(2, host.Server.Stored("Graphics").Count);
            host.Run(form =>
            {
                // Pops the builder without saving, leaving the Map view current for Dispose and
                // the next test.
                CurrentView(form).Navigation.PopView();
                return true;
            });
            host.WaitFor(form => CurrentView(form) is MapView);
        }

        [Fact]
        public void Maps5_TheAlarmWindowsMapButtonOpensTheEventsMap()
        {
            // Pushes an event into the server's event feed. Its GRAPHIC element is 2, Parking's
            // id, and its first part names the Back door.
            host.Server.Add("EventsAndStayAlive", new XElement("Event", new XElement("ENUM", 7), new XElement("DT", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new XElement("ETXT", "Door forced open"), new XElement("TBA", "1"), new XElement("UUID", "alarm-map"), new XElement("GRAPHIC", 2),
                new XElement("P1OBJ", "Door"), new XElement("P1ID", 2), new XElement("P1TXT", "Back door"),
                new XElement("P2OBJ", "Cardholder"), new XElement("P2ID", 1), new XElement("P2TXT", "Jane Doe")));
            // The alarm window is a separate native form, so it is searched among the
            // application's open forms.
            host.WaitFor(form => AlarmWindow() != null);

            host.Run(form =>
            {
                // The map button sits in the window's content and is read by its field name.
                WebUiHost.Field<NButton>(AlarmWindow().WindowModel.Content, "mapButton").DoClick();
                return true;
            });

            // The Map view must select id 2 and finish loading Parking before the wait ends.
            host.WaitFor(form => CurrentView(form) is MapView view && Maps(view).SelectedId == 2 && !ShownMap(view).IsLoading && ShownMap(view).Map.PrimaryName == "Parking");
        }

        /// <summary>
        /// Returns the first open native window whose content is an alarm view, or null while there
        /// is none.
        /// </summary>
        private static NativeWindowForm AlarmWindow() => Application.OpenForms.OfType<NativeWindowForm>().FirstOrDefault(w => w.WindowModel.Content is AlarmView);

        /// <summary>A map view model of the test's own (no timer reads it) and its last load, in the program's domain.</summary>
        private static MapControlViewModel loads;
        /// <summary>
        /// Static so that the lambdas passed to Run and the predicates passed to WaitFor all see
        /// the same load.
        /// </summary>
        private static System.Threading.Tasks.Task load;

        /// <summary>
        /// The shown map in a view model of its own, whose map load or state read is cancelled.
        /// </summary>
        private static bool StartACancelledLoad(MainForm form, bool statesRead)
        {
            // Starts from the map shown on screen, so the map and its picture are already read.
            var shown = ShownMap(OpenMap(form));
            // A separate view model with the same map id, so the shown control's own loads do not
            // touch the task under test.
            loads = new MapControlViewModel { SelectedMapId = shown.ViewModel.SelectedMapId };
            loads.LoadMap(shown.Map, shown.BackgroundImage);
            // new CancellationToken(true) is already cancelled, so the chosen load starts
            // cancelled. statesRead picks the state read (Maps7) or the map load (Maps6).
            load = statesRead ? loads.LoadComponentStates(new CancellationToken(true)) : loads.LoadMapAsync(new CancellationToken(true));
            return true;
        }

        private void AssertTheStatesAreReadAfterIt()
        {
            // The cancelled task is awaited until it ends, whatever its status, before the next
            // read starts.
            host.WaitFor(form => load.IsCompleted);
            host.Run(form =>
            {
                // A second state read on the same view model, this time with no cancellation.
                load = loads.LoadComponentStates(CancellationToken.None);
                return true;
            });
            host.WaitFor(form => load.IsCompleted);
            // States that are present show the cancelled call did not stop the view model from
            // reading them later.
            Assert.True(host.Run(form => loads.ComponentStates != null));
        }

        [Fact]
        public void Maps6_TheStatesAreReadAfterACancelledMapLoad()
        {
            host.WaitFor(MapShown, "Ground floor");
            host.Run(StartACancelledLoad, false);
            AssertTheStatesAreReadAfterIt();
        }

        [Fact]
        public void Maps7_TheStatesAreReadAfterACancelledStateRead()
        {
            host.WaitFor(MapShown, "Ground floor");
            host.Run(StartACancelledLoad, true);
            AssertTheStatesAreReadAfterIt();
        }
    }
}
