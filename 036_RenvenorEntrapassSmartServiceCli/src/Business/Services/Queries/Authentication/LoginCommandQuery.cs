/*
 * Logs an operator in and returns the service's description of that operator as an OperatorDto. It
 * reads credentials and flags from LoginOptions and, when Encrypted is set, encrypts the username,
 * password and connected-program tag using the password as the key. It then builds a GET request
 * to the Login endpoint and sends it. Both private helpers turn an enum into the string the
 * service expects and throw NotSupportedException for any other value, so an unknown enum fails
 * before any request goes out.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using OperatorDto = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.OperatorDto;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Authentication {
  public class LoginCommandQuery : ICommandQuery<OperatorDto> {
    private readonly LoginOptions options;
    private readonly IEncryption encryption;


    public LoginCommandQuery(LoginOptions options, IEncryption encryption) {
      this.options = options;
      this.encryption = encryption;
    }


    public Task<OperatorDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken) {
      string username = options.System.Username;
      string password = options.System.Password;
      string connectedApplicationType = LoginApplicationTypeString(options.Application);
      // Each call tags the connection with a new GUID, so an application string A becomes "A-"
      // plus a fresh GUID; a null or empty application string (as for Ldap) leaves this null.
      string connectedProgram = string.IsNullOrEmpty(connectedApplicationType) ? null : string.Format("{0}-{1}", connectedApplicationType, Guid.NewGuid());
      // The plain password is the encryption key for all three values. The username is lowercased
      // only in this branch, so unencrypted logins send it with its original casing.
      if (options.Encrypted) {
        username = encryption.Encrypt(options.System.Username.ToLowerInvariant(), options.System.Password);
        password = encryption.Encrypt(options.System.Password, options.System.Password);
        if (!string.IsNullOrEmpty(connectedProgram)) {
          connectedProgram = encryption.Encrypt(connectedProgram, options.System.Password);
        }
      }

      return QueryBuilder
        .Create(options.System.Uri)
        .Endpoint("Login")
        .UrlParameter("username", username)
        .UrlParameter("password", password)
        .UrlParameter("SourceId", LoginSourceTypeString(options.Source))
        .UrlParameter("encrypted", options.Encrypted ? "1" : "0")
        .UrlParameter("bypassLanguageCode", (int)options.Language)
        .UrlParameter("LocalDateTime", options.LocalDateTime)
        .UrlParameter("LoginOnResume", options.ResumeLogin ? "1" : "0")
        .UrlParameter("NoMessage", options.Message ? "0" : "1")
        .UrlParameter("ConnectedProgram", connectedProgram, () => !string.IsNullOrEmpty(connectedProgram))
        .Get()
        .ToQuery()
        .SendAsync<OperatorDto>(cancellationToken);
    }


    private static string LoginSourceTypeString(LoginSourceType loginSourceType) {
      switch (loginSourceType) {
        case LoginSourceType.ExacqBox:
          return "EXACQBOX";

        case LoginSourceType.MobileApplication:
          return "MOBILE";

        case LoginSourceType.Other:
          return "OTHER";

        case LoginSourceType.Sdk:
          return "SDK";

        case LoginSourceType.Silverlight:
          return "SILVERLIGHT";

        default:
          throw new NotSupportedException(string.Format("LoginSourceType {0} is not supported.", loginSourceType));
      }
    }


    /// <summary>
    /// Ldap maps to null rather than throwing, which is what lets ExecuteAsync omit
    /// ConnectedProgram for that type.
    /// </summary>
    private static string LoginApplicationTypeString(LoginApplicationType loginApplicationType) {
      switch (loginApplicationType) {
        case LoginApplicationType.EntraPassWeb: return "<WEB_APPLICATION_ID>";
        case LoginApplicationType.GoInstall: return "<GOINSTALL_APPLICATION_ID>";
        case LoginApplicationType.Ldap: return null;
        default: throw new NotSupportedException(string.Format("LoginApplicationType {0} is not supported.", loginApplicationType));
      }
    }
  }
}
