/*
 * Shows two drop-down lists that link a connection to a map and to a camera video view, both
 * filled from services on the first Resume and tied to the shared ConnectionViewModel. The
 * constructor only builds the empty widgets. Resume loads both lists at the same time and
 * preselects the entries whose ids match the connection model. Only after that does it bind each
 * combo box's SelectedItem to the view model. Each item shows the record's Description, and its
 * Tag carries the map's GraphicId or the camera's Id. If a load throws, the lists are emptied and
 * the next Resume tries again.
 */
using Nevron.Nov;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Presentation;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection;
using Renvenor.Entrapass.Web.UI.Mvvm;


using Video = Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Res = Renvenor.Entrapass.Web.UI.Resources;


namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    public class AssociationControl : ControlBase
    {
        /// <summary>
        /// Set before loading starts, so a second Resume during the await does not begin another
        /// load; it is cleared again only when a load fails.
        /// </summary>
        private bool dataLoaded;
        private ConnectionViewModel viewModel;

        NStackPanel mainPanel;
        CComboBox mapComboBox;
        CComboBox cameraComboBox;

        public AssociationControl(ConnectionViewModel model)
        {
            viewModel = model;

            // The panels and combo boxes are built here, so GetWidget and the load in Resume find
            // them already created.
            InitializeComponents();
        }

        public override async void Resume(ENWindowResult windowResult, object data)
        {
            base.Resume(windowResult, data);

            if (!dataLoaded)
            {
                dataLoaded = true;

                // Stays busy until both lists are filled and bound, or a load fails.
                View.IsBusy = true;

                // The two loads run concurrently and fill separate combo boxes. Bindings are set
                // only after both finish, so they start from the preselected items.
                try
                {
                    // wait for combo to initialize
                    await Task.WhenAll
                    (
                        InitializeMapComboBox(),
                        InitializeCameraComboBox()
                    );

                    // set binding
                    SetBindings();
                }
                catch (Exception)
                {
                    // Allow the next Resume to load again from empty lists.
                    mapComboBox.Items.Clear();
                    cameraComboBox.Items.Clear();
                    // Any exception reaches this point, including one from a cancelled load.
                    // Clearing the items drops partly filled lists, so a retry does not add
                    // duplicate entries.
                    dataLoaded = false;
                }
                finally
                {
                    View.IsBusy = false;
                }
            }
        }

        #region Helper Methods

        /// <summary>
        /// Each combo box's SelectedItem is bound two-way to its view model property. The view
        /// model already holds the item that was preselected during loading, so both sides agree
        /// when the binding starts.
        /// </summary>
        private void SetBindings()
        {
            // Map
            this.Binding<ConnectionViewModel, NComboBoxItem>(viewModel, m => m.MapSeletedItem)
                .On(mapComboBox, t => t.SelectedItem)
                .TwoWay();

            // Camera
            this.Binding<ConnectionViewModel, NComboBoxItem>(viewModel, m => m.CameraSeletedItem)
                .On(cameraComboBox, t => t.SelectedItem)
                .TwoWay();
        }

        #endregion

        #region Initialize Map Combobox

        private async Task InitializeMapComboBox()
        {
            // Only the Description and GraphicId of each returned map are used below.
            IEnumerable<MapFieldModel> mapList = await ApplicationContext.Current.MapService
                .GetListAsync(MapExtraFieldType.Unmodeled, CancellationToken);

            // Maps are listed alphabetically by Description.
            foreach (MapFieldModel map in mapList.OrderBy(m => m.Description))
            {
                NComboBoxItem item = new NComboBoxItem(map.Description) { Tag = map.GraphicId };

                mapComboBox.Items.Add(item);

                // If no map matches the connection's Graphic, nothing is selected and the view
                // model's item is left unchanged. If several match, each one overwrites the
                // previous, so the last match in sorted order stays selected.
                if (map.GraphicId == viewModel.ConnectionModel.Graphic)
                {
                    mapComboBox.SelectedItem = item;

                    viewModel.MapSeletedItem = item;
                }
            }
        }

        #endregion

        #region Initialize Video Combobox

        private async Task InitializeCameraComboBox()
        {
            // The result is turned into a list with ToList before it is sorted.
            List<CameraModel> cameraList = (await ApplicationContext.Current.VideoService
                .GetListOwnerByAsync(0, false, true, CameraExtraFieldType.Unmodeled, CancellationToken)).ToList();

            // Cameras are sorted by Component, then by Description within a component. For
            // example, (2,'A'), (1,'Z'), (1,'B') come out as (1,'B'), (1,'Z'), (2,'A').
            foreach(CameraModel camera in cameraList
                .OrderBy(camera => camera.Component)
                .ThenBy(camera => camera.Description))
            {
                NComboBoxItem item = new NComboBoxItem(camera.Description) { Tag = camera.Id };
                
                cameraComboBox.Items.Add(item);

                // Preselects the camera whose Id equals the connection's VideoView. It follows the
                // same rules as the map list: no match leaves nothing selected, and with several
                // matches the last one wins.
                if(camera.Id == viewModel.ConnectionModel.VideoView)
                {
                    cameraComboBox.SelectedItem = item;

                    viewModel.CameraSeletedItem = item;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the panel built in the constructor.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            // MinWidth and MaxWidth are both 340, which fixes the control at that width.
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                MinWidth = 340,
                MaxWidth = 340,
                Padding = new NMargins(0, 0, 0, 0),
            };

            NStackPanel contentPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalSpacing = 10,
            };

            NStackPanel mapPanel;
            NStackPanel cameraPanel;

            // Map
            {
                NStackPanel panel = new NStackPanel()
                {
                    Direction = ENHVDirection.LeftToRight,
                };

                CFieldLabel label = new CFieldLabel(Res::SR.Map);

                mapComboBox = new CComboBox()
                {
                    Hint = Res::SR.ChooseMap,
                };

                panel.Add(label);
                panel.Add(mapComboBox);

                mapPanel = panel;
            }

            // Camera
            {
                NStackPanel panel = new NStackPanel()
                {
                    Direction = ENHVDirection.LeftToRight,
                };

                CFieldLabel label = new CFieldLabel(Res::SR.CameraVideoView);

                cameraComboBox = new CComboBox()
                {
                    Hint = Res::SR.ChooseCameraVideoView,
                };

                panel.Add(label);
                panel.Add(cameraComboBox);

                cameraPanel = panel;
            }

            contentPanel.Add(mapPanel);
            contentPanel.Add(cameraPanel);

            mainPanel.Add(contentPanel);
        }
    }
}
