namespace Renvenor.Entrapass.Web.UI.Login {
  using System;
  using Nevron.Nov.Dom;
  using Nevron.Nov.Graphics;
  using Nevron.Nov.Host;
  using Nevron.Nov.Layout;
  using Nevron.Nov.Styles;
  using Nevron.Nov.UI;
  using Renvenor.Entrapass.Web.UI.Controls;
  using Renvenor.Entrapass.Web.UI.Mvvm;
  using Renvenor.Entrapass.Web.UI.Resources;

  /// <summary>
  /// System view base class.
  /// </summary>
  public abstract class SystemDetailViewBase : SystemViewBase {
    /// <summary>
    /// The view model.
    /// </summary>
    private readonly SystemViewModel viewModel;
    /// <summary>
    /// System main panel.
    /// </summary>
    protected CStackPanel mainPanel;
    /// <summary>
    /// The inner panel.
    /// </summary>
    private NStackPanel topInnerPanel;
    /// <summary>
    /// Top panel.
    /// </summary>
    private NDockPanel topPanel;
    /// <summary>
    /// Top left panel.
    /// </summary>
    private NStackPanel topLeftPanel;
    /// <summary>
    /// Back button.
    /// </summary>
    private CLabelImageButton backButton;
    /// <summary>
    /// Top center panel.
    /// </summary>
    private NStackPanel topCenterPanel;
    /// <summary>
    /// Title label.
    /// </summary>
    private CH2Label titleLabel;
    /// <summary>
    /// Under name panel.
    /// </summary>
    private NStackPanel underTitlePanel;
    /// <summary>
    /// Top right panel.
    /// </summary>
    private NStackPanel topRightPanel;
    /// <summary>
    /// Edit button.
    /// </summary>
    private CRoundButton editButton;
    /// <summary>
    /// Full width panel.
    /// </summary>
    private NStackPanel fullWidthPanel;
    /// <summary>
    /// Full width inner panel.
    /// </summary>
    private NStackPanel fullWidthInnerPanel;
    /// <summary>
    /// Center panel.
    /// </summary>
    private NStackPanel centerPanel;
    /// <summary>
    /// Bottom panel.
    /// </summary>
    private NStackPanel bottomPanel;
    /// <summary>
    /// OK button.
    /// </summary>
    private NButton okButton;
    /// <summary>
    /// Cancel button.
    /// </summary>
    private NButton cancelButton;
    /// <summary>
    /// SSO button.
    /// </summary>
    private NButton ssoButton;

    /// <summary>
    /// Base for the server detail screens: one card with back, title and edit controls on top,
    /// optional full-width and center areas, and cancel, SSO and OK buttons at the bottom. Derived
    /// views fill the exposed panels and wire OK and SSO.
    /// </summary>
    protected SystemDetailViewBase(string analyticViewName, SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel) : base(
      analyticViewName, systemFlowViewModel) {
      // The view model must be set before the bindings and commands below are created, since both
      // read it.
      this.viewModel = viewModel;

      // Controls are built first because InitializeBindings and InitializeCommands attach to the
      // fields this call assigns; reversing the order would bind to null widgets.
      this.InitializeComponent();
      this.InitializeBindings();
      this.InitializeCommands();
    }

    /// <summary>
    /// Gets the system URI.
    /// </summary>
    public override Uri SystemUri => viewModel.Model.ServerUri;

    /// <summary>
    /// Gets the system main panel.
    /// </summary>
    protected NStackPanel SystemMainPanel => mainPanel;

    /// <summary>
    /// Gets the back button.
    /// </summary>
    protected NButton BackButton => backButton;

    /// <summary>
    /// Gets the TitleLabel.
    /// </summary>
    protected NLabel TitleLabel => titleLabel;

    /// <summary>
    /// Gets the UnderTitlePanel.
    /// </summary>
    protected NStackPanel UnderTitlePanel => underTitlePanel;

    /// <summary>
    /// Gets the top right panel.
    /// </summary>
    protected NStackPanel TopRightPanel => topRightPanel;

    /// <summary>
    /// Gets the Edit button.
    /// </summary>
    protected NButton EditButton => editButton;

    /// <summary>
    /// Gets the FullWidthPanel.
    /// </summary>
    protected NStackPanel FullWidthPanel => fullWidthPanel;

    /// <summary>
    /// Gets the FullWidthInnerPanel.
    /// </summary>
    protected NStackPanel FullWidthInnerPanel => fullWidthInnerPanel;

    /// <summary>
    /// Gets the CenterPanel.
    /// </summary>
    protected NStackPanel CenterPanel => centerPanel;

    /// <summary>
    /// Bottom panel.
    /// </summary>
    protected NStackPanel BottomPanel => bottomPanel;

    /// <summary>
    /// Gets the OK button.
    /// </summary>
    protected NButton OkButton => okButton;

    /// <summary>
    /// Gets the Cancel button.
    /// </summary>
    protected NButton CancelButton => cancelButton;

    /// <summary>
    /// Gets the SSO button.
    /// </summary>
    protected NButton SSOButton => ssoButton;

    /// <summary>
    /// Initializes this control's data bindings.
    /// </summary>
    private void InitializeBindings() {
      // Logo bytes are converted to an image for display; the binding is one-way, so changes in
      // the box never write back to the view model.
      this.Binding(this.viewModel, vm => vm.Logo)
        .On(this.LogoImageBox, w => w.Image)
        .Converter(new Converters.BytesToNImageConverter(), false)
        .OneWay(true);

      this.Binding(this.viewModel, vm => vm.LogoText)
        .On(this.LogoTextLabel, w => w.Text)
        .OneWay(true);

      this.Binding(this.viewModel, vm => vm.LogoTextVisibility)
        .On(this.LogoTextLabel, w => w.Visibility)
        .OneWay(true);

      // This binds to the model itself rather than the view model, so the title follows changes to
      // the server's name property.
      this.Binding(this.viewModel.Model, m => m.Name)
        .On(this.titleLabel, t => t.Text)
        .OneWay(true);
    }

    /// <summary>
    /// Initializes this control's event handlers.
    /// </summary>
    private void InitializeCommands() {
      // Back and Cancel both close this view with a Cancel result, so the caller cannot tell them
      // apart.
      this.Command(() => {
        this.Navigation.PopView(ENWindowResult.Cancel);
      })
        .ClickOn(this.backButton);

      this.Command(() => {
        this.Navigation.PopView(ENWindowResult.Cancel);
      })
        .ClickOn(this.cancelButton);

      // Editing pushes a new view over this one that shares the same view model, so edits made
      // there show up here when it is popped.
      this.Command(() => {
        this.Navigation.PushView(
          () => new SystemView(this.SystemFlowViewModel, this.viewModel));
      })
        .ClickOn(this.editButton);
    }

    /// <summary>
    /// Initializes this control's child controls.
    /// </summary>
    private void InitializeComponent() {
      this.ContainerPanel.Add(this.mainPanel = new CStackPanel() {
        UserClass = "SystemCard"
      });

      this.mainPanel.Add(this.topInnerPanel = new NStackPanel() {
        Direction = ENHVDirection.Left_To_Right
      });

      this.topInnerPanel.Add(this.topPanel = new NDockPanel() { UserClass = "SystemCardTopPanel" });

      this.topPanel.Add(this.topLeftPanel = new NStackPanel() { UserClass = "SystemCardTopLeftPanel" }, ENDockArea.Left);
      this.topLeftPanel.Add(this.backButton = new CLabelImageButton(CResources.Image_Various_chevron_left_normal_small_png) {
        NormalImageAlpha30 = CResources.Image_Various_chevron_left_normal_30_small_png
      });

      this.topPanel.Add(this.topCenterPanel = new NStackPanel() { Direction = ENHVDirection.Top_To_Bottom }, ENDockArea.Center);
      this.topCenterPanel.Add(this.titleLabel = new CH2Label() {
        TextWrapMode = ENTextWrapMode.NoWrap
      });
      this.topCenterPanel.Add(this.underTitlePanel = new NStackPanel() { Direction = ENHVDirection.Top_To_Bottom });

      this.topPanel.Add(this.topRightPanel = new NStackPanel(), ENDockArea.Right);
      this.topRightPanel.Add(this.editButton = new CRoundButton(new NImageBox(CResources.Image_Various_pencil_inverse_small_png) {
        PreferredSize = new NSize(16, 16)
      }) {
        UserClass = "SystemActionButton"
      });

      this.mainPanel.Add(this.fullWidthPanel = new NStackPanel() {
        Direction = ENHVDirection.Left_To_Right,
        UserClass = "SystemFullWidthPanel",
        Visibility = ENVisibility.Collapsed,
        FitMode = ENStackFitMode.Last,
        FillMode = ENStackFillMode.Last
      });
      this.fullWidthPanel.Add(this.fullWidthInnerPanel = new NStackPanel() {
        Direction = ENHVDirection.Top_To_Bottom,
        UserClass = "Center",
        FitMode = ENStackFitMode.Last,
        FillMode = ENStackFillMode.Last
      });

      this.mainPanel.Add(this.centerPanel = new NStackPanel() {
        Direction = ENHVDirection.Left_To_Right,
        FitMode = ENStackFitMode.Last,
        FillMode = ENStackFillMode.Last
      });

      this.mainPanel.Add(this.bottomPanel = new NStackPanel() { Direction = ENHVDirection.Right_To_Left });
      this.bottomPanel.Add(this.cancelButton = new CSecondaryButton(SR.Cancel));
      this.bottomPanel.Add(this.ssoButton = new NButton(SR.SSO) { Visibility = ENVisibility.Collapsed });
      this.bottomPanel.Add(this.okButton = new NButton(SR.Ok));
    }
  }
}
