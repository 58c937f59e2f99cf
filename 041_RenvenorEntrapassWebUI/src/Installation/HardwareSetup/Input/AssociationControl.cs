/*
 * Builds a fixed-width panel with two combo boxes, one for a map and one for a camera or video
 * view. It fills both boxes from the map and video services the first time the control is resumed.
 * The constructor only lays out the widgets. Resume then loads both lists at the same time,
 * preselects the entries whose ids match the view model's MapId and CameraId, and only after that
 * creates the bindings between the view model and the boxes. The dataLoaded flag stops later
 * Resume calls from adding duplicate items and bindings.
 */
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
  public class AssociationControl : ControlBase
  {
    /// <summary>
    /// Set once both lists are filled and the bindings exist; while it is false, each Resume
    /// repeats the load.
    /// </summary>
    private bool dataLoaded;
    private InputViewModel viewModel;
    private NStackPanel mainPanel;
    private CComboBox mapComboBox;
    private CComboBox cameraComboBox;

    public AssociationControl(InputViewModel model)
    {
      this.viewModel = model;
      this.InitializeComponents();
    }

    /// <summary>
    /// Called on every resume, but the busy indicator, loading and binding run only until the first
    /// load completes.
    /// </summary>
    public override async void Resume(ENWindowResult windowResult, object data)
    {
      base.Resume(windowResult, data);
      if (this.dataLoaded)
        return;
      this.View.IsBusy = true;
      // Both service calls run at the same time, and each fills only its own box, so their
      // finishing order does not matter. Bindings are created afterwards so they start from the
      // preselected items.
      await Task.WhenAll(this.InitializeMapComboBox(), this.InitializeCameraComboBox());
      this.SetBindings();
      this.dataLoaded = true;
      this.View.IsBusy = false;
    }

    private void SetBindings()
    {
      // Selected items are bound two-way. The Restricted flag of each box is bound one-way from
      // the matching id on InputModel, through ItemIdToRestrictedConverter.
      this.Binding<InputViewModel, NComboBoxItem>(this.viewModel, (m => m.MapSeletedItem)).On<InputViewModel, CComboBox, NComboBoxItem>(this.mapComboBox, (t => t.SelectedItem)).TwoWay();
      this.Binding<InputViewModel, int>(this.viewModel, (m => m.InputModel.GraphicId)).On<InputViewModel, CComboBox, bool>(this.mapComboBox, (t => t.Restricted)).Converter(new ItemIdToRestrictedConverter(), false).OneWay();
      this.Binding<InputViewModel, NComboBoxItem>(this.viewModel, (m => m.CameraSeletedItem)).On<InputViewModel, CComboBox, NComboBoxItem>(this.cameraComboBox, (t => t.SelectedItem)).TwoWay();
      this.Binding<InputViewModel, int>(this.viewModel, (m => m.InputModel.VideoViewId)).On<InputViewModel, CComboBox, bool>(this.cameraComboBox, (t => t.Restricted)).Converter(new ItemIdToRestrictedConverter(), false).OneWay();
    }

    private async Task InitializeMapComboBox()
    {
      var maps = await ApplicationContext.Current.MapService.GetListAsync(MapExtraFieldType.None, this.CancellationToken);
      // With no maps the box stays empty and MapSeletedItem is left untouched.
      if (!maps.Any())
        return;
      foreach (MapFieldModel mapFieldModel in maps.OrderBy(m => m.Description))
      {
        // Each item keeps its map's GraphicId in Tag.
        NComboBoxItem item = new NComboBoxItem(mapFieldModel.Description)
        {
          Tag = mapFieldModel.GraphicId
        };
        this.mapComboBox.Items.Add(item);
        // If several maps share the id, each match overwrites the previous selection, so the last
        // one in description order stays selected.
        if (mapFieldModel.GraphicId == this.viewModel.MapId)
        {
          this.mapComboBox.SelectedItem = item;
          this.viewModel.MapSeletedItem = item;
        }
      }
    }

    private async Task InitializeCameraComboBox()
    {
      var cameras = (await ApplicationContext.Current.VideoService.GetListOwnerByAsync(0, false, true, CameraExtraFieldType.None, this.CancellationToken)).ToList();
      // Sorted by Component, then by Description. For example, (B, Door), (A, Lobby) and (A, Gate)
      // are listed as Gate, Lobby, Door. An empty list needs no early return here, because the
      // loop simply adds nothing.
      foreach (CameraModel cameraModel in cameras.OrderBy(camera => camera.Component).ThenBy(camera => camera.Description))
      {
        NComboBoxItem item = new NComboBoxItem(cameraModel.Description)
        {
          Tag = cameraModel.Id
        };
        this.cameraComboBox.Items.Add(item);
        // As with maps, the last camera whose Id matches CameraId stays selected.
        if (cameraModel.Id == this.viewModel.CameraId)
        {
          this.cameraComboBox.SelectedItem = item;
          this.viewModel.CameraSeletedItem = item;
        }
      }
    }

    public override NWidget GetWidget() => this.mainPanel;

    private void InitializeComponents()
    {
      // MinWidth and MaxWidth are both 340, which fixes the panel's width.
      this.mainPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom,
        VerticalSpacing = 10.0,
        HorizontalPlacement = ENHorizontalPlacement.Left,
        MinWidth = 340.0,
        MaxWidth = 340.0,
        Padding = new NMargins(0.0, 0.0, 0.0, 0.0)
      };
      NStackPanel contentPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom,
        HorizontalPlacement = ENHorizontalPlacement.Fill,
        VerticalSpacing = 10.0
      };
      NStackPanel mapPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom
      };
      CFieldLabel mapLabel = new CFieldLabel(SR.Map);
      CComboBox mapBox = new CComboBox()
      {
        Hint = SR.ChooseMap
      };
      mapBox.UserClass = "PopupWindowHeightLimiter";
      this.mapComboBox = mapBox;
      mapPanel.Add(mapLabel);
      mapPanel.Add(this.mapComboBox);
      NStackPanel cameraPanel = new NStackPanel()
      {
        Direction = ENHVDirection.TopToBottom
      };
      CFieldLabel cameraLabel = new CFieldLabel(SR.CameraVideoView);
      CComboBox cameraBox = new CComboBox()
      {
        Hint = SR.ChooseCameraVideoView
      };
      cameraBox.UserClass = "PopupWindowHeightLimiter";
      this.cameraComboBox = cameraBox;
      cameraPanel.Add(cameraLabel);
      cameraPanel.Add(this.cameraComboBox);
      contentPanel.Add(mapPanel);
      contentPanel.Add(cameraPanel);
      this.mainPanel.Add(contentPanel);
    }
  }
}
