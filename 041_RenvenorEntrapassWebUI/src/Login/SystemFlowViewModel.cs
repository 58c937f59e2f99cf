namespace Renvenor.Entrapass.Web.UI.Login {
  using System;
  using Renvenor.Entrapass.Web.UI.Mvvm;

  /// <summary>
  /// View model for login flow.
  /// </summary>
  public class SystemFlowViewModel : ViewModelBase {
    /// <summary>
    /// Connected event handler.
    /// </summary>
    public event EventHandler<ConnectedEventArgs> Connected;

    /// <summary>
    /// Gets or sets the system count.
    /// </summary>
    public int SystemCount { get; set; }

    /// <summary>
    /// Gets whether there is only one registered system.
    /// </summary>
    public bool OnlyOneSystem => SystemCount == 1;

    /// <summary>
    /// Gets whether this is the first registered system.
    /// </summary>
    public bool FirstSystem => SystemCount == 0;

    /// <summary>
    /// Connect.
    /// </summary>
    public void Connect(string accountName = null) {
      // Raises Connected with an optional account name, which stays null when none is given. The
      // event is invoked without a null check, so at least one handler must be subscribed before
      // calling, or this throws.
      this.Connected.Invoke(
        this, new ConnectedEventArgs {
          AccountName = accountName
        });
    }
  }
}
