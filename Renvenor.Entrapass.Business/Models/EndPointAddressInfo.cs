using System;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One server of the multi-site list: its address, port and scheme as the form edits them,
    /// and OriginalString, the full address the client calls (set from the fields by
    /// RefreshOriginalString). Kept in the permanent storage as JSON.
    /// </summary>
    public class EndPointAddressInfo
    {
        private const string DefaultPath = "/SmartService";

        public EndPointAddressInfo()
        {
            Path = DefaultPath;
        }

        public EndPointAddressInfo(string address)
        {
            OriginalString = address;
            var uri = new Uri(address);
            Address = uri.Host;
            Port = uri.Port.ToString();
            IsSecure = uri.Scheme == Uri.UriSchemeHttps;
            Path = uri.AbsolutePath.TrimEnd('/');
        }

        public string Address { get; set; }

        public string Port { get; set; }

        public bool IsSecure { get; set; }

        public string Path { get; set; }

        public string OriginalString { get; set; }

        public string DisplayName { get; set; }

        public bool DisplayNameEdited { get; set; }

        public bool IsDefault { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Set once the server at this address has answered the test.
        /// </summary>
        public bool Approved { get; set; }

        public bool IsEndPointAddressValid()
        {
            int port;
            return !string.IsNullOrWhiteSpace(Address)
                && Uri.CheckHostName(Address) != UriHostNameType.Unknown
                && int.TryParse(Port, out port) && port > 0 && port <= 65535;
        }

        /// <summary>
        /// OriginalString becomes the address the fields give, which is returned.
        /// </summary>
        public string RefreshOriginalString()
        {
            OriginalString = ToString();
            return OriginalString;
        }

        public override string ToString()
        {
            return (IsSecure ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + "://" + Address + ":" + Port + Path;
        }
    }
}
