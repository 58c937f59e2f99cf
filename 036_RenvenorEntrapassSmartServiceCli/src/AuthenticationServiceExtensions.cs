using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Managers;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
  /// <summary>
  /// Blocking wrappers for login, logout and account switching. Each one waits for the async call
  /// to complete, so a slow server stalls the calling thread.
  /// </summary>
  public static class AuthenticationServiceExtensions
  {
    /// <summary>
    /// Login
    /// </summary>
    /// <param name="options">Login options</param>
    public static OperatorModel Login(this IAuthenticationService service, LoginOptions options)
    {
      // Returns the operator model produced by the async login for the given options.
      return AsyncHelper.RunSync(() => service.LoginAsync(options));
    }

    /// <summary>
    /// Relogin using existing session
    /// </summary>
    /// <returns>Is login successful</returns>
    public static bool Relogin(this IAuthenticationService service, ISmartService smartService)
    {
      // Relogin reuses the session held by the given smart service.
      return AsyncHelper.RunSync(() => new AuthenticationManager(service).ReloginAsync(smartService, default(CancellationToken)));
    }

    /// <summary>
    /// Logout
    /// </summary>
    /// <returns>Is logout successful</returns>
    public static bool Logout(this IAuthenticationService service)
    {
      return AsyncHelper.RunSync(() => service.LogoutAsync());
    }

    /// <summary>
    /// Switch account
    /// </summary>
    public static bool SwitchAccount(this IAuthenticationService service, int accountId)
    {
      // There are three switch calls, for a plain account, an operator account and a technician
      // account. Each goes to its own async method, so pick the one matching the kind of account
      // being switched to.
      return AsyncHelper.RunSync(() => service.SwitchAccountAsync(accountId));
    }

    /// <summary>
    /// Switch Operator Account
    /// </summary>
    public static bool OperatorSwitchAccount(this IAuthenticationService service, int accountId)
    {
      return AsyncHelper.RunSync(() => service.OperatorSwitchAccountAsync(accountId));
    }

    /// <summary>
    /// Switch Technician Account
    /// </summary>
    public static bool TechnicianSwitchAccount(this IAuthenticationService service, int accountId)
    {
      return AsyncHelper.RunSync(() => service.TechnicianSwitchAccountAsync(accountId));
    }
  }
}
