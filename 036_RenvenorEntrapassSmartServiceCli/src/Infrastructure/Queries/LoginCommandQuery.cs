/*
 * Logs an operator in with a GET to the Login endpoint and yields the reply typed as OperatorDto.
 * Unlike the other queries, it takes no system or session key; the base URI, the credentials and
 * every flag come from LoginOptions. Before sending, it derives an operator login key from the
 * plain username. When Encrypted is set, it also replaces the username, the password and the
 * connected-program value with encrypted forms keyed by the password. Two private helpers turn the
 * source and application enums into the text the endpoint expects.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class LoginCommandQuery
    {
        /// <summary>
        /// Fixed key used only to derive OperatorLoginKey; it is the same for every login.
        /// </summary>
        private const string OperatorLoginFixKey = "<operator-login-fix-key>";

        private readonly LoginOptions options;
        private readonly IEncryption encryption;

        public LoginCommandQuery(LoginOptions options, IEncryption encryption)
        {
            this.options = options;
            this.encryption = encryption;
        }

        public Task<OperatorDto> ExecuteAsync(CancellationToken cancellationToken)
        {
            string username = options.System.Username;
            string password = options.System.Password;
            string application = LoginApplicationTypeString(options.Application);
            // The application text and the random key are joined with a comma, for example an
            // application text A and a key K give "A,K"; when the application maps to null, as for
            // Ldap, connectedProgram stays null.
            string connectedProgram = string.IsNullOrEmpty(application) ? null : $"{application},{options.ConnectedProgramRandomKey}";
            // Computed before the encrypted branch, so it always uses the plain username even
            // after the username variable is overwritten below.
            string operatorLoginKey = encryption.Encrypt(username, OperatorLoginFixKey);

            // The username is lowercased with invariant culture before encryption, and all three
            // values use the password as key; a null Username or Password fails here with an
            // exception.
            if (options.Encrypted)
            {
                username = encryption.Encrypt(options.System.Username.ToLowerInvariant(), options.System.Password);
                password = encryption.Encrypt(options.System.Password, options.System.Password);
                if (!string.IsNullOrEmpty(connectedProgram))
                {
                    connectedProgram = encryption.Encrypt(connectedProgram, options.System.Password);
                }
            }
            // NoMessage is the inverse of Message, so Message true sends "0". The language enum is
            // sent as its integer value. ConnectedProgram carries a condition and is added only
            // when it holds, which is never the case for Ldap.
            return QueryBuilder.Create(options.System.Uri)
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
                .UrlParameter("OperatorLoginKey", operatorLoginKey)
                .UrlParameter("DateFormat", options.DateFormat)
                .UrlParameter("TimeFormat", options.TimeFormat)
                .Get()
                .ToQuery()
                .SendAsync<OperatorDto>(cancellationToken);
        }

        /// <summary>
        /// Maps each supported source to its upper-case token. Any other value throws
        /// NotSupportedException, and because ExecuteAsync is not async, the exception reaches the
        /// caller at the call itself rather than through the returned task.
        /// </summary>
        private static string LoginSourceTypeString(LoginSourceType loginSourceType)
        {
            switch (loginSourceType)
            {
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
                    throw new NotSupportedException($"LoginSourceType {loginSourceType} is not supported.");
            }
        }

        /// <summary>
        /// Two application types map to fixed identifiers. Ldap maps to null, which removes the
        /// ConnectedProgram parameter and skips its encryption. Any other value throws
        /// NotSupportedException before any request is built.
        /// </summary>
        private static string LoginApplicationTypeString(LoginApplicationType loginApplicationType)
        {
            switch (loginApplicationType)
            {
                case LoginApplicationType.EntraPassWeb:
                    return "<entrapass-web-application-id>";
                case LoginApplicationType.GoInstall:
                    return "<goinstall-application-id>";
                case LoginApplicationType.Ldap:
                    return null;
                default:
                    throw new NotSupportedException($"LoginApplicationType {loginApplicationType} is not supported.");
            }
        }
    }
}
