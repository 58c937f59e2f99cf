/*
 * Opens a WCF host for the given service instance on a named pipe. The base URI and the relative
 * endpoint address come from appSettings, and one shared timeout applies to open, close, send and
 * receive. The host is opened synchronously and each listen URI is logged. The returned disposable
 * is the handle that shuts the host down.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using Renvenor.Entrapass.Ldap.Interop;
using System.Reactive.Disposables;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Ldap.WinService.Core.ServiceInterop
{
    public class EntrapassLdapInteropServiceLauncher
    {
        public static IDisposable Launch(IEntrapassLdapInteropService entrapassLdapInteropService)
        {
            // Service host endpoints.
            var hostAdress = new Uri(ConfigurationManager.AppSettings.Get("EntrapassLdapInteropServiceBaseURL"), UriKind.Absolute);
            // Both settings must be present, because a null string makes the Uri constructor throw
            // before any host is created; the endpoint must be relative so that it is combined
            // with the base address.
            var hostEndpoint = new Uri(ConfigurationManager.AppSettings.Get("EntrapassLdapInteropServiceAddressEndpoint"), UriKind.Relative);

            // Hosting an instance rather than a type requires the service class to use single
            // instance mode, which the interop service declares.
            var svcHost = new ServiceHost(entrapassLdapInteropService, hostAdress);
            var timeoutTimeSpan = Constants.ServiceHostTimeoutTimeSpan;
            svcHost.AddServiceEndpoint(
                typeof(IEntrapassLdapInteropService),
                new NetNamedPipeBinding
                {
                    OpenTimeout = timeoutTimeSpan,
                    CloseTimeout = timeoutTimeSpan,
                    SendTimeout = timeoutTimeSpan,
                    ReceiveTimeout = timeoutTimeSpan
                },
                hostEndpoint
            );
            svcHost.Open();

            Logging.Instance.LogInformation(RenvenorLogCategory.Informational, "Service started. Available in following endpoints");
            foreach (var endpoint in svcHost.Description.Endpoints)
            {
                Logging.Instance.LogInformation(RenvenorLogCategory.Informational, endpoint.ListenUri.AbsoluteUri);
            }
            

            return Disposable.Create(() =>
            {
                // Abort tears the host down at once, dropping open client channels instead of
                // waiting out the close timeout.
                svcHost.Abort();
                svcHost.Close();
            });
        }
    }
}
