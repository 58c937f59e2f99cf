/*
 * Abstract view model that loads a site's connections whenever its ID changes and summarizes how
 * many of their controllers are activated. LoadConnections queries the site's connection list,
 * drops MobileConnect and Curb entries, sorts by description and builds one ConnectionViewModel
 * per row. When the query completes, it refreshes activation states, publishes Connections, picks
 * a SelectedConnection and calls OnConnectionsLoaded. ProportionOfConnectionsActivated is computed
 * on each read and re-announced whenever any child's controller proportion changes. Command
 * capabilities all default to false for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Entities.Enums;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Navigation;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.GenericLists;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    public abstract class ConnectionsSource : ViewModelBase
    {
        #region Generic Properties

        public abstract bool IsCorporate { get; }

        /// <summary>
        /// Gates the ID observer. The filter reads this field at each ID change, so the value
        /// assigned after the this() call still applies.
        /// </summary>
        private bool loadConnections = true;
        #endregion // Generic Properties

        #region Construction and Initialization

        public ConnectionsSource() { InitObservableProperties(); InitProperties(); }
        /// <summary>
        /// Chains to the parameterless constructor, so both Init methods run before loadConnections
        /// is assigned.
        /// </summary>
        public ConnectionsSource(bool loadConnections = true)
            : this()
        {
            this.loadConnections = loadConnections;
        }

        protected virtual void InitProperties() { }

        protected virtual void InitObservableProperties()
        {
            // Each ID change starts a fresh load while loading is enabled.
            this.ObserveProperty(() => ID)
                .Where(_ => loadConnections)
                .Do(id => LoadConnections())
                .SilentSubscribe();
        }

        protected virtual void OnConnectionsLoaded()
        {
            // Take(1) counts only the first non-null Connections value seen. Each call adds
            // another one-shot subscription.
            this.ObserveProperty(() => Connections)
                .Where(x => x != null)
                .Take(1)
                .Do(_ =>
                    {
                        NumberOfConnections = Connections.Count();
                        NotifyPropertyChanged("ProportionOfConnectionsActivated");
                    })
                .SilentSubscribe();
        }
        #endregion //Construction

        #region Public Properties
        private string _descriptionGateway = "";
        int _numberOfConnections = 0;
        public string ID
        {
            get { return GetValue(() => ID); }
            set { SetValue(() => ID, value); }
        }

        public string Description
        {
            get { return GetValue(() => Description); }
            set { SetValue(() => Description, value); }
        }

        public string DescriptionGateway
        {
            get
            {
                // An empty backing field falls back to Description, so setting "" restores the
                // fallback. A null value is returned as null because null is not "".
                if (_descriptionGateway == "")
                    return Description;
                else
                    return _descriptionGateway;
            }
            set
            {
                this._descriptionGateway = value;
                NotifyPropertyChanged("DescriptionGateway");                
            }
        }

        public IEnumerable<ConnectionViewModel> Connections
        {
            get { return GetValue(() => Connections); }
            set { SetValue(() => Connections, value); }
        }

        public ConnectionViewModel SelectedConnection
        {
            get { return GetValue(() => SelectedConnection); }
            set { SetValue(() => SelectedConnection, value); }
        }

        /// <summary>
        /// Set only by OnConnectionsLoaded, so it is not updated on the empty-ID path of
        /// LoadConnections.
        /// </summary>
        public int NumberOfConnections
        {
            get
            {
                return _numberOfConnections;
            }
            set
            {
                this._numberOfConnections = value;
                NotifyPropertyChanged("NumberOfConnections");
            }
        }
        public RelativeProportion ProportionOfConnectionsActivated
        {
            get
            {
                // Flattens the controllers of every connection. All activated gives All, at least
                // one gives Partial, and no connections, no controllers or none activated give
                // None. For example, 3 controllers with 2 activated gives Partial.
                if (Connections != null && Connections.Count() > 0)
                {
                    //if all activated -> activated 
                    //if none activated -> none
                    //otherwise partial
                    var lst = new List<ControllerItemViewModel>();
                    Connections.ForEach(x => lst.AddRange(x.Controllers));
                    if (lst.Count > 0)
                    {
                        if (lst.All(c => c.IsActivated == true))
                            return RelativeProportion.All;
                        else if (lst.Any(c => c.IsActivated == true))
                            return RelativeProportion.Partial;
                    }
                }
                return RelativeProportion.None;
            }
        }
        #endregion // PublicProperties

        #region Command Operations

        protected virtual bool GetCanAdd()
        {
            return false;
        }
        
        public bool CanAdd { get { return GetCanAdd(); } }

        protected virtual bool GetCanEdit()
        {
            return false;
        }

        public bool CanEdit { get { return GetCanEdit(); } }

        protected virtual bool GetCanSaveAs()
        {
            return false;
        }

        /// <summary>
        /// CanClone is backed by GetCanSaveAs.
        /// </summary>
        public bool CanClone { get { return GetCanSaveAs(); } }

        protected virtual bool GetCanDelete()
        {
            return false;
        }
        public bool CanDelete { get { return GetCanDelete(); } }
        #endregion // Command Operations

                #region Queries
        /// <summary>
        /// Retrieves the list of Generic Type Sites from the server 
        /// </summary>
        public void LoadConnections()
        {
            var connections = new List<ConnectionViewModel>();

            // A blank ID publishes an empty list without querying, and OnConnectionsLoaded is not
            // called.
            if (string.IsNullOrWhiteSpace(ID))
            {
                this.Connections = connections;
                return;
            }

            IsBusy = true;

            // The Where both filters and assigns IsBusy. An empty or null Items response sets
            // IsBusy false and is dropped, so completion still runs with an empty list.
            new LoadGenericListByOwnerQuery(RenvenorContext, ComponentType.Site, ID, "SiteConnection", false, false)
                .Execute()
                .AttachErrorHandling(this, true, "LoadConnections")
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Where(sites => (IsBusy = (sites.Items != null) && (sites.Items.Length != 0)))
                .Select(sites => {
                    // SiteConnection is converted to uint for the exclusion test. Ordering by
                    // Description fixes the display order and the default first selection.
                    return sites.Items
                        .Select(s => new GenericInfo(s))
                        .Where(s => Convert.ToUInt32(s["SiteConnection"]) != (uint)ConnectionType.MobileConnect
                            && Convert.ToUInt32(s["SiteConnection"]) != (uint)ConnectionType.Curb)
                        .OrderBy(s => s.Description)
                        .ToList();
                })
                .Subscribe(genericConnections =>
                    {
                        // Connections is assigned only on completion. On error, IsBusy is reset
                        // and the previous Connections value is kept.
                        connections = genericConnections
                            .Select(gc =>
                            {
                                // int.Parse throws on a non-numeric ID. Each child's proportion
                                // change re-raises ProportionOfConnectionsActivated here, so the
                                // summary stays current as controllers load.
                                var connection = new ConnectionViewModel(int.Parse(gc.ID))
                                {
                                    Description = gc.Description,
                                    ConnectionType = gc["SiteConnection"].ToEnum(ConnectionType.Panel)
                                };

                                // Update statistics
                                connection
                                    .ObserveProperty(() => connection.ProportionOfControllersActivated)
                                    .Do(x => NotifyPropertyChanged("ProportionOfConnectionsActivated"))
                                    .SilentSubscribe();
                                connection.LoadControllerItems(false);
                                return connection;
                            })
                            .ToList();
                    }, _ => IsBusy = false, () =>
                        {
                            // Passes the same instances that are published next, so IsActivated
                            // results from the state query land on the displayed view models.
                            RefreshConnectionStates(connections);

                            IsBusy = false;
                            this.Connections = connections;

                            if (Connections != null)
                            {
                                // Select a connection
                                var navEntity = NavigationService.GetEntity<SelectedConnectionEntity>();

                                // Prefers the connection remembered by navigation. If that ID
                                // matches no loaded connection, FirstOrDefault yields null and
                                // nothing is selected.
                                SelectedConnection = (navEntity != null && navEntity.ConnectionId.HasValue)
                                    ? Connections.FirstOrDefault(c => c.Id == navEntity.ConnectionId)
                                    : Connections.FirstOrDefault();
                            }
                            else
                            {
                                SelectedConnection = null;
                            }

                            // Runs after Connections is set, so NumberOfConnections can be taken
                            // from the new list.
                            OnConnectionsLoaded();
                        });
        }

        private void RefreshConnectionStates(List<ConnectionViewModel> connections)
        {
            // Requests states for every connection ID and flattens the returned ranges into one
            // ComponentStateInfo per row.
            new LoadComponentStatesByIdsQuery(connections.Select(c => c.Id).ToList(), RenvenorContext, true)
                .Execute()
                .SelectMany(stateRanges => stateRanges.Select(states => states))
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Cast<ArrayOfSmartLinkDataRowDTO>()
                .Where(componentStates => componentStates.Items != null)
                .SelectMany(componentStates => componentStates.Items
                    .Select(cs => new ComponentStateInfo(cs)))
                .Subscribe(componentState =>
                           {
                               // Matches by the invariant string form of the integer Id.
                               // SingleOrDefault throws if two connections share an Id, and a
                               // state row with no match is ignored.
                               var connection = connections.SingleOrDefault(
                                   c => Convert.ToString(c.Id, CultureInfo.InvariantCulture) == componentState.ID);
                               if (connection != null)
                               {
                                   // Activated only when Result is exactly "OK". Null or any other
                                   // text marks the connection inactive.
                                   connection.IsActivated = componentState.Result != null && componentState.Result == "OK";
                               }
                           });
        }
        #endregion // Queries
    }
}
