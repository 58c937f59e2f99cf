/*
 * Loads the stored system list for the list view and works out the recent subset and whether it is
 * shown. Before building the model, it checks for System.txt beside the entry assembly. If the
 * file exists, it is read, deleted, decoded into a server name and URL, and added as a new system
 * when no stored system has a matching URL; the list is then fetched again. Each system is wrapped
 * in a SystemViewModel, and the three with the latest LastAccessed values form the recent list.
 */
namespace Renvenor.Entrapass.Web.UI.Login
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;

    using Nevron.Nov.UI;

    using Renvenor.Entrapass.Web.Business.Models;
    using Renvenor.Entrapass.Web.Server.Business.Models;

    /// <summary>
    /// Represents <see cref="SystemListView"/> view model.
    /// </summary>
    internal class SystemListViewModel : ViewModelBase
    {
        private const string SystemFileName = "System.txt";
        /// <summary>
        /// Also the visibility threshold: the recent section shows only with more than this many
        /// systems, so it never just repeats a list of three or fewer.
        /// </summary>
        private const int NumberOfSystemsToShowInMostRescent = 3;
        /// <summary>
        /// Null until LoadAsync completes; AllSystems and MostRescentVisibility read it directly.
        /// </summary>
        private List<SystemViewModel> model;

        /// <summary>
        /// Gets all systems.
        /// </summary>
        public IEnumerable<SystemViewModel> AllSystems => this.model;

        /// <summary>
        /// Gets the most rescent systems.
        /// </summary>
        public IEnumerable<SystemViewModel> MostRescentSystems { get; private set; }

        /// <summary>
        /// Gets the most rescent systems visibility.
        /// </summary>
        public ENVisibility MostRescentVisibility => this.model.Count > NumberOfSystemsToShowInMostRescent
                                                         ? ENVisibility.Visible
                                                         : ENVisibility.Collapsed;

        /// <summary>
        /// Add systems and assign the model.
        /// </summary>
        /// <returns> The task. </returns>
        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            var systemsList = await ApplicationContext.Current.SystemService.GetListAsync(cancellationToken);

            // The list is fetched again only when a system was added, so the new entry appears in
            // the model.
            if (await CheckSystemFile(systemsList, cancellationToken))
            {
                systemsList = await ApplicationContext.Current.SystemService.GetListAsync(cancellationToken);
            }

            this.model = systemsList
                .Select(x => new SystemViewModel(x))
                .ToList();

            // With 5 systems, the 3 with the newest LastAccessed are kept, newest first.
            this.MostRescentSystems = this.model.OrderByDescending(x => x.Model.LastAccessed).Take(NumberOfSystemsToShowInMostRescent).ToList();
        }

        private async Task<bool> CheckSystemFile(IEnumerable<SystemModel> systemsList, CancellationToken cancellationToken)
        {
            var directoryName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var path = Path.Combine(directoryName, SystemFileName);
            if (File.Exists(path))
            {
                // Any failure while reading, decoding, building the Uri or adding is swallowed by
                // the outer catch, and the method returns false.
                try
                {
                    var text = File.ReadAllText(path);
                    try
                    {
                        // The file is deleted right after reading so it is processed only once; a
                        // failed delete is ignored and processing continues.
                        File.Delete(path);
                    }
                    catch
                    { }

                    var fileName = FileNameModel.Decode(text);
                    var serverUrl = fileName.ServerUrl?.TrimEnd("/") ?? string.Empty;
                    if (systemsList.FirstOrDefault(system => serverUrl.Equals(system.ServerUri?.AbsoluteUri.TrimEnd("/"), StringComparison.InvariantCultureIgnoreCase)) == null)
                    {
                        // Not found
                        var newSystem = new SystemModel
                        {
                            Name = fileName.ServerName,
                            ServerUri = new UriBuilder(fileName.ServerUrl).Uri,
                        };
                        await this.ApplicationContext.SystemService.AddAsync(newSystem, cancellationToken);
                        // True only when a new system was actually added.
                        return true;
                    }
                }
                catch
                { }
            }

            return false;
        }
    }
}
