/*
 * Loads the gateways, and also the clusters when the operator may use the site hardware setup
 * menu, into one list of identifiers for a selection view, and keeps a matching connection view
 * model for the chosen entry. The constructor subscribes to selection changes before it starts
 * loading, so the selection made in OnLoaded flows through UpdateSelectedGatewayOrCluster into
 * SelectedGatewayOrCluster. Loading runs as chained observable queries. When the gateway query
 * completes, either the cluster query runs or the list is published directly, and OnLoaded then
 * clears the busy flag and picks the entry to select.
 */
namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive.Linq;

    using Renvenor.Entrapass.Business.Contexts;
    using Renvenor.Entrapass.Business.Enums;
    using Renvenor.Entrapass.Business.Models;
    using Renvenor.Entrapass.Business.Queries.GenericLists;
    using Renvenor.Entrapass.Business.Queries.Gateways;
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Entities.Arrays;
    using Renvenor.Entrapass.ViewModels.Commands;
    using Renvenor.Entrapass.ViewModels.HardwareSetup.Site;
    using Renvenor.Entrapass.ViewModels.Navigation;

    public class GatewaysAndClustersViewModel : ViewModelBase
    {
        /// <summary>
        /// View models created on selection, looked up by ID so that reselecting an entry reuses
        /// the same instance; entries are added but never removed.
        /// </summary>
        private readonly List<ConnectionsSource> _gatewaysAndClusters = new List<ConnectionsSource>();

        public GatewaysAndClustersViewModel()
        {
            var selectedConnection = NavigationService.GetEntity<SelectedConnectionEntity>();
            InitObservableProperties();
            // When the navigation entity carries a gateway ID, that entry is preselected after
            // loading; otherwise the empty string makes OnLoaded pick the first entry.
            if (selectedConnection != null && selectedConnection.GatewayId != null )
            {
                LoadGatewaysAndClusters(selectedConnection.GatewayId.ToString());
            }
            else
            {
                LoadGatewaysAndClusters("");
            }
            
        }

        private void InitObservableProperties()
        {

            // StartWith pushes the current value at once, so the selection is handled even if the
            // property was set before subscribing; a null value is ignored by
            // UpdateSelectedGatewayOrCluster.
            this.ObserveProperty(() => this.SelectedGatewayOrClusterInfo).StartWith(this.SelectedGatewayOrClusterInfo)
                    .Do(info => this.UpdateSelectedGatewayOrCluster(info))
                    .SilentSubscribe(this.Disposable);
        }

        public void LoadGatewaysAndClusters(string idSelect = "")
        {
            IEnumerable<GatewayOrClusterIdentifier> gateways = null;

            new LoadGatewaysForRenvenorContextQuery(this.RenvenorContext, true, false)
                .Execute()
                .AttachErrorHandling(this, true)
                .Do(_ => this.IsBusy = true)     // busy control here is less complicated than right where clusters are called and the exception could occur
                .Do(values =>
                {
                    // Select is lazy, so the identifiers are only created when this projection is
                    // enumerated later, in LoadClusters or by ToList.
                    gateways = values.Select(x => new GatewayOrClusterIdentifier { GatewayInfo = x, ID = x.ID, Description = x.Description });                    
                })
                .Subscribe(n =>
                {
                               },
                        err => this.IsBusy = false,
                    () =>
                    {
                        // Both branches end in OnLoaded. On a query error only IsBusy is reset,
                        // and no list is published and nothing is selected.
                        if (RenvenorContext.Instance.Operator.IsMenuHardwareSetupSiteEnabled)
                        {
                            LoadClusters(gateways, idSelect);
                        }
                        else
                        {
                            this.GatewaysAndClustersInfo = gateways.ToList();
                            OnLoaded(idSelect);
                        }
                    });
        }

        private void LoadClusters(IEnumerable<GatewayOrClusterIdentifier> gateways, string idSelect)
        {
            new LoadGenericListQuery(this.RenvenorContext, ComponentType.ACCESTYCOALLCONNETION).Execute()
                 .AttachErrorHandling(this, true)
                 .OfType<ArrayOfSmartLinkDataRowDTO>()
                 .Cast<ArrayOfSmartLinkDataRowDTO>()
                 .Subscribe(response =>
                 {
                     // Gateways come first, then clusters sorted by description with null sorted
                     // as empty. For example, gateways A and B followed by clusters "North" and
                     // "South".
                     var connections = new List<GatewayOrClusterIdentifier>(gateways);

                     if (response.Items != null && response.Items.Any())
                     {
                         var clusters = response.Items.Select(c => new GenericInfo(c)).OrderBy(c => c.Description ?? string.Empty);
                         var clustersViewModel = clusters.Select(x => new GatewayOrClusterIdentifier { ID = x.ID, Description = x.Description, IsCluster = true });
                         connections.AddRange(clustersViewModel);
                     }
                     this.GatewaysAndClustersInfo = connections.ToList();
                 },
                         err => this.IsBusy = false,
                 () => OnLoaded(idSelect));
        }

        private void UpdateSelectedGatewayOrCluster(GatewayOrClusterIdentifier info)
        {
            if (info == null)
            {
                return;
            }

            // IDs are compared as strings, so a gateway and a cluster with the same ID would share
            // one cached view model.
            var gatewayOrCluster = this._gatewaysAndClusters.FirstOrDefault(x => x.ID == info.ID);
            if (gatewayOrCluster == null)
            {
                gatewayOrCluster = this.ToGatewayOrClusterViewModel(info);
                this._gatewaysAndClusters.Add(gatewayOrCluster);
            }

            this.SelectedGatewayOrCluster = gatewayOrCluster;
        }

        /// <summary>
        /// IsCluster decides the type; only gateways keep their original gateway info.
        /// </summary>
        private ConnectionsSource ToGatewayOrClusterViewModel(GatewayOrClusterIdentifier identifier)
        {
            if (identifier.IsCluster)
            {
                return new ClusterViewModel(true) { ID = identifier.ID, Description = identifier.Description};
            }
            else
            {
                return new GatewayViewModel { GatewayInfo = identifier.GatewayInfo, ID = identifier.ID, Description = identifier.Description };
            }
        }

        private void OnLoaded(string idSelect)
        {            
            // Runs only after a query sequence has completed. Setting SelectedGatewayOrClusterInfo
            // triggers the subscription made in InitObservableProperties. If idSelect matches no
            // entry, the info becomes null, and SelectedGatewayOrCluster keeps its previous value.
            this.IsBusy = false;
            if (string.IsNullOrEmpty(idSelect))
            {
                this.SelectedGatewayOrClusterInfo = this.GatewaysAndClustersInfo.FirstOrDefault();
            }
            else 
            {
                this.SelectedGatewayOrClusterInfo = this.GatewaysAndClustersInfo.FirstOrDefault(x => x.ID == idSelect);
            }
        }

        public IEnumerable<GatewayOrClusterIdentifier> GatewaysAndClustersInfo
        {
            get
            {
                return this.GetValue(() => this.GatewaysAndClustersInfo);
            }

            set
            {
                this.SetValue(() => this.GatewaysAndClustersInfo, value);
            }
        }

        public GatewayOrClusterIdentifier SelectedGatewayOrClusterInfo
        {
            get
            {
                return this.GetValue(() => this.SelectedGatewayOrClusterInfo);
            }

            set
            {
                this.SetValue(() => this.SelectedGatewayOrClusterInfo, value);
            }
        }

        public IEnumerable<ConnectionsSource> GatewaysAndClusters
        {
            get
            {
                // Returns a copy, so callers cannot change the cache. It holds only entries that
                // have been selected, not the full loaded list.
                return new List<ConnectionsSource>(this._gatewaysAndClusters);
            }
        }

        public ConnectionsSource SelectedGatewayOrCluster
        {
            get
            {
                return this.GetValue(() => this.SelectedGatewayOrCluster);
            }

            set
            {
                this.SetValue(() => this.SelectedGatewayOrCluster, value);
            }
        }
    }
}
