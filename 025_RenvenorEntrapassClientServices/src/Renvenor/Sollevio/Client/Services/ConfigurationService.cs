/*
 * Fetches client configuration from the address the application was loaded from, not from server
 * configuration.
 */
using System;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Windows;
using Funq;

using Renvenor.Entrapass.Client.Services;

using Renvenor.Entrapass.Configuration;

using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Business.ServiceContracts;

using Renvenor.Entrapass.Client.Services.Queries.Config;
using Indeed;

namespace Renvenor.Entrapass.Client.Services
{
    public class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Computed once at construction by resolving ".." against the host source, so a source
        /// path like /ClientBin/App.xap becomes the site root /. Application.Current must already
        /// exist when this service is created.
        /// </summary>
        private readonly string apiEndpoint = new Uri(Application.Current.Host.Source, "..").AbsoluteUri;

        public IAsyncData<IRestResponse> GetConfig()
        {
            var query = new GetConfigRestQuery();
            return query.Execute(apiEndpoint);
        }
    }
}
