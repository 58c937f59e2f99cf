namespace Renvenor.Entrapass.Web.UI.Login {
  using Nevron.Nov.Dom;
  using Nevron.Nov.Graphics;
  using Nevron.Nov.Layout;
  using Nevron.Nov.UI;
  using Renvenor.Entrapass.Web.UI.Controls;
  using Renvenor.Entrapass.Web.UI.Mvvm;
  using Renvenor.Entrapass.Web.UI.Resources;

  /// <summary>
  /// System list item control.
  /// </summary>
  public class SystemListItemControl : ControlBase {
    /// <summary>
    /// The login flow view model.
    /// </summary>
    private readonly SystemFlowViewModel systemFlowViewModel;

    /// <summary>
    /// Main view model.
    /// </summary>
    private readonly SystemViewModel viewModel;

    /// <summary>
    /// The system card panel.
    /// </summary>
    private CStackPanel mainPanel;
    /// <summary>
    /// The inner panel.
    /// </summary>
    private NStackPanel innerPanel;
    /// <summary>
    /// Top panel.
    /// </summary>
    private NDockPanel topPanel;
    /// <summary>
    /// Top center panel.
    /// </summary>
    private NStackPanel topCenterPanel;
    /// <summary>
    /// Title label.
    /// </summary>
    private CH2Label titleLabel;
    /// <summary>
    /// Hattrix additional label.
    /// </summary>
    private NLabel hattrixLabel;
    /// <summary>
    /// Top right panel.
    /// </summary>
    private NStackPanel topRightPanel;
    /// <summary>
    /// Edit button.
    /// </summary>
    private CRoundButton editButton;
    /// <summary>
    /// Bottom panel.
    /// </summary>
    private NStackPanel bottomPanel;
    /// <summary>
    /// Connect button.
    /// </summary>
    private NButton connectButton;

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemListItemControl"/> class.
    /// </summary>
    public SystemListItemControl(SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel) {
      // Both view models are kept because the edit and connect views pushed from this card need
      // the flow and the server.
      this.systemFlowViewModel = systemFlowViewModel;
      this.viewModel = viewModel;

      // Controls must exist before bindings and commands reference them.
      this.InitializeComponent();
      this.InitializeBindings();
      this.InitializeCommands();
    }

    /// <summary>
    /// Gets the view model.
    /// </summary>
    public SystemViewModel ViewModel => this.viewModel;

    /// <summary>
    /// Gets the widget.
    /// </summary>
    public override NWidget GetWidget() {
      // The card's root panel is what the host places in the list.
      return this.mainPanel;
    }

    /// <summary>
    /// Initializes this control's data bindings.
    /// </summary>
    private void InitializeBindings() {
      // The path runs through Model, so the title tracks the server name as it changes.
      this.Binding(this.viewModel, vm => vm.Model.Name)
        .On(this.titleLabel, w => w.Text)
        .OneWay(true);

      // MacText is shown in the extra label next to the title.
      this.Binding(this.viewModel, m => m.MacText)
      .On(this.hattrixLabel, t => t.Text)
      .OneWay(true);
    }

    /// <summary>
    /// Initializes this control's event handlers.
    /// </summary>
    private void InitializeCommands() {
      // Edit and Connect both open views that share this card's view model, so edits apply to the
      // listed item directly.
      this.Command(() => {
        this.View.Navigation.PushView(
          () => new SystemView(this.systemFlowViewModel, this.viewModel));
      })
        .ClickOn(this.editButton);

      // Connect first opens the check view for this server rather than signing in directly.
      this.Command(() => {
        this.View.Navigation.PushView(
          () => new SystemCheckView(this.systemFlowViewModel, this.viewModel));
      })
        .ClickOn(this.connectButton);
    }

    /// <summary>
    /// Initializes this control's child controls.
    /// </summary>
    private void InitializeComponent() {
      this.mainPanel = new CStackPanel() {
        UserClass = "SystemCard SystemSmallCard",
        FillMode = ENStackFillMode.Middle
      };
      this.mainPanel.Add(this.innerPanel = new NStackPanel() {
        Direction = ENHVDirection.Left_To_Right,
        FillMode = ENStackFillMode.Middle
      });

      this.innerPanel.Add(this.topPanel = new NDockPanel() { UserClass = "SystemCardTopPanel" });
      this.topPanel.Add(this.topCenterPanel = new NStackPanel() { Direction = ENHVDirection.Left_To_Right }, ENDockArea.Center);

      this.topCenterPanel.Add(this.titleLabel = new CH2Label() {
        TextWrapMode = ENTextWrapMode.NoWrap
      });
      this.topCenterPanel.Add(this.hattrixLabel = new NLabel());

      this.topPanel.Add(this.topRightPanel = new NStackPanel(), ENDockArea.Right);

      this.topRightPanel.Add(this.editButton = new CRoundButton(new NImageBox(CResources.Image_Various_pencil_inverse_small_png) {
        PreferredSize = new NSize(16, 16)
      }) {
        UserClass = "SystemActionButton"
      });

      this.innerPanel.Add(this.bottomPanel = new NStackPanel() { Direction = ENHVDirection.Right_To_Left });
      this.bottomPanel.Add(this.connectButton = new NButton(SR.Connect));
    }
  }
}
