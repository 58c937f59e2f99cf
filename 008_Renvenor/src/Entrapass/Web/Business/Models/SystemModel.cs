/*
 * A server entry whose properties all read and write through ModelBase's GetProperty and
 * SetProperty, plus a Uri computed from them on every read.
 */
using System;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.Web.Server.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Models
{
    /// <summary>
    /// One saved server of the systems file. The SmartService is reached at the address its web
    /// server's settings give, or, when an IP address is entered, at that address, port and name.
    /// </summary>
    public class SystemModel : ModelBase, ISystem
    {
        public Guid Id { get => GetProperty<Guid>(); set => SetProperty(value); }

        public string Name { get => GetProperty<string>(); set => SetProperty(value); }

        public Uri ServerUri { get => GetProperty<Uri>(); set => SetProperty(value); }

        public ServerSettingsModel ServerSettings { get => GetProperty<ServerSettingsModel>(); set => SetProperty(value); }

        public string SmartServiceVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public string IpAddress { get => GetProperty<string>(); set => SetProperty(value); }

        public string Port { get => GetProperty<string>(); set => SetProperty(value); }

        public string SmartServiceName { get => GetProperty<string>(); set => SetProperty(value); }

        public bool Secured { get => GetProperty<bool>(); set => SetProperty(value); }

        public bool? IsHattrix { get => GetProperty<bool?>(); set => SetProperty(value); }

        public DateTime? LastAccessed { get => GetProperty<DateTime?>(); set => SetProperty(value); }

        public string Username { get => GetProperty<string>(); set => SetProperty(value); }

        public string Password { get => GetProperty<string>(); set => SetProperty(value); }

        [JsonIgnore]
        public Uri Uri => string.IsNullOrEmpty(IpAddress)
            ? new Uri((ServerSettings ?? new ServerSettingsModel()).SmartServiceEndPointAddress)
            : new UriBuilder(Secured ? Uri.UriSchemeHttps : Uri.UriSchemeHttp, IpAddress, int.Parse(Port), SmartServiceName).Uri;
    }
}
