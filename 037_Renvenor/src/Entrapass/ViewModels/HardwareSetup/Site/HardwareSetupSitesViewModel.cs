/*
 * Lists sites (clusters) from a generic-list query, filters them by text and keeps one selected,
 * with dialogs for adding and editing sites and connections. OnLoaded first wires property
 * observers and then loads the clusters once after a one-second timer. Setting Clusters refreshes
 * DisplayedClusters, which calls SelectFirstClusterItem. That sets SelectedCluster, which in turn
 * drives SelectedNumberOfConnections. Changes to FilteringCriteria are throttled by one second
 * before the list is filtered again. _autoSelectionId carries a site ID from a finished dialog to
 * the next selection pass and is used only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Funq;
using Indeed;
using Indeed.Commands;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Commands.Clusters;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using System.Reactive.Linq;
using System.ComponentModel;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.ViewModels.Commands.Connections;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    public class HardwareSetupSitesViewModel : ViewModelBase
    {
        /// <summary>
        /// Set after a successful add or edit. SelectFirstClusterItem consumes it and then clears
        /// it.
        /// </summary>
        private string _autoSelectionId = null;
        private ClusterViewModel _selectedCluster = null;
        /// <summary>
        /// Passed to every ClusterViewModel created on load. Derived classes can change it through
        /// DisplayConnections before loading.
        /// </summary>
        private bool _displayConnections = true;

        private string _filteringCriteria = string.Empty;
        public HardwareSetupSitesViewModel()
        {
            // Stays busy from construction until the first load completes or fails.
            IsBusy = true;
        }

        protected override void OnLoaded(bool firstLoad)
        {
            // Observers must exist before LoadClusters assigns Clusters, or the first list would
            // never be filtered or selected.
            InitProperties();
            base.OnLoaded(firstLoad);

            // The load runs once, one second after loading, through a single-shot timer.
            Observable.Timer(TimeSpan.FromSeconds(1))
                .Subscribe(_ => LoadClusters());
        }

        #region Private methods

        private void InitProperties()
        {
            this.ObserveProperty(() => Clusters)
                .Do(x => RefreshDisplayedClusters(x))
                .SilentSubscribe();

            this.ObserveProperty(() => DisplayedClusters)
                .Do(_ => SelectFirstClusterItem())
                .SilentSubscribe();

            // Typing refilters only after one second with no further change. Each pause refilters
            // and picks the selection again.
            this.ObserveProperty(() => FilteringCriteria)
                .Throttle(TimeSpan.FromSeconds(1))
                .Do(_ => RefreshDisplayedClusters(Clusters))
                .Do(_ => SelectFirstClusterItem())
                .SilentSubscribe();

            // The count is copied at once and then followed as the selected cluster's
            // NumberOfConnections changes. A null selection resets it to 0.
            this.ObserveProperty(() => SelectedCluster)
                .Do(_ =>
                    {
                        if (SelectedCluster == null)
                        {
                            SelectedNumberOfConnections = 0;
                        }
                        else
                        {
                            SelectedNumberOfConnections = SelectedCluster.NumberOfConnections;
                            SelectedCluster.ObserveProperty(() => SelectedCluster.NumberOfConnections)
                                .Do(x => SelectedNumberOfConnections = x)
                                .SilentSubscribe();
                        }
                    })
                .SilentSubscribe();
        }

        private void LoadClusters()
        {
                // Only an ArrayOfSmartLinkDataRowDTO with at least one item reaches Subscribe, so
                // an empty result leaves Clusters unchanged. It still clears IsBusy on completion.
                // Null descriptions sort as empty strings.
                new LoadGenericListQuery(RenvenorContext, ComponentType.Cluster, null, false, "0", "0", "0", "", "0", "1").Execute()
                .AttachErrorHandling(this, true, "LoadClusters")
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Where(x => x.Items != null && x.Items.Count() > 0)
                .Select(x => x.Items.Select(c => new GenericInfo(c)).OrderBy(c => c.Description ?? string.Empty).ToList())
                .Subscribe(lst =>
                {
                    // Each load builds new ClusterViewModel instances, so an earlier selection can
                    // only be carried over by ID, which is what _autoSelectionId does.
                    Clusters = lst.Select(x => new ClusterViewModel(DisplayConnections)
                    {
                        ID = x.ID,
                        Description = x.Description
                    }).ToList();
                }, 
                err => IsBusy = false, 
                () => IsBusy = false
                );
        }

        /// <summary>
        /// With FilteringCriteria "north" and descriptions "North Gate", "Lab" and null, only
        /// "North Gate" remains.
        /// </summary>
        private void RefreshDisplayedClusters(IEnumerable<ClusterViewModel> clusters)
        {
            // A null or empty list makes DisplayedClusters null. That clears the selection and
            // disables EditSiteCommand.
            if (clusters == null || clusters.Empty())
            {
                DisplayedClusters = null;
            }
            else
            {
                // The match ignores case and finds the text anywhere in the name; an empty filter
                // keeps every site. A null Description is matched as an empty name.
                DisplayedClusters = clusters
                    .Where(c => (c.Description ?? string.Empty).ToUpper().Contains(FilteringCriteria.ToUpper()))
                    .OrderBy(c => c.Description)
                    .ToList();
            }
        }

        private void SelectFirstClusterItem()
        {
            // The site named by _autoSelectionId is preferred. For example, after adding site 42,
            // the reload selects 42 even if it is not first alphabetically. If the filter hides
            // it, the first displayed site is used instead. A null list yields no selection.
            ClusterViewModel selectedCluster = DisplayedClusters == null
                                                   ? null
                                                   : DisplayedClusters.FirstOrDefault(
                                                       c => c.ID == _autoSelectionId);
            if (selectedCluster == null && DisplayedClusters != null)
            {
                selectedCluster = DisplayedClusters.FirstOrDefault();
            }

            SelectedCluster = selectedCluster;
            // Cleared so that later refilters fall back to the first item instead of jumping back
            // to that site.
            _autoSelectionId = null;

            // Raised even when the value is unchanged, so bindings re-read the count after every
            // selection pass.
            NotifyPropertyChanged("SelectedNumberOfConnections");
        }

        #endregion

        #region Public properties

        public IEnumerable<ClusterViewModel> Clusters
        {
            get { return GetValue<IEnumerable<ClusterViewModel>>(() => Clusters); }
            set { SetValue(() => Clusters, value); }
        }

        public IEnumerable<ClusterViewModel> DisplayedClusters
        {
            get { return GetValue<IEnumerable<ClusterViewModel>>(() => DisplayedClusters); }
            set { SetValue(() => DisplayedClusters, value); }
        }

        public ClusterViewModel SelectedCluster
        {
            // A plain field rather than the GetValue store. The setter runs the hook and raises a
            // notification on every assignment, even of the same value.
            get { return _selectedCluster; }
            set
            {
                // The hook receives the outgoing cluster before it is replaced.
                OnSelectedClusterChanging(_selectedCluster);
                _selectedCluster = value;
                NotifyPropertyChanged("SelectedCluster");
            }
        }

        protected bool DisplayConnections
        {
            get { return _displayConnections; }
            set { _displayConnections = value; }
        }

        protected virtual void OnSelectedClusterChanging(ClusterViewModel cluster)
        {
        }

        /// <summary>
        /// Private. It serves as the CanExecute source for EditConnectionCommand.
        /// </summary>
        private int SelectedNumberOfConnections
        {
            get { return GetValue(() => SelectedNumberOfConnections); }
            set { SetValue(() => SelectedNumberOfConnections, value); }
        }

        public string FilteringCriteria
        {
            get { return _filteringCriteria; }
            set
            {
                // Notifying only on a real change keeps identical assignments from restarting the
                // throttled refilter.
                if (value != _filteringCriteria)
                {
                    _filteringCriteria = value;
                    NotifyPropertyChanged("FilteringCriteria");
                }
            }
        }

        public bool IsBusy
        {
            // Falls back to false when never set. The constructor sets it to true.
            get { return GetValue(() => IsBusy, () => false); }
            set { SetValue(() => IsBusy, value); }
        }

        #endregion

        #region Commands

        public ICommand AddSiteCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddSiteCommand",
                    builder => builder
                    .Execute(() => AddSite())
                    .Callback((WindowResultArgs result) =>
                    {
                        // Only an int Value becomes the ID to select after reload. Any other value
                        // leaves the first displayed site selected.
                        if (result.WindowResult == WindowResult.OK)
                        {
                            if (result.Value is int)
                            {
                                _autoSelectionId = result.Value.ToString();
                            }

                            LoadClusters();
                        }
                    })
                    .CanExecute(Observable.Return(RenvenorContext.Operator.ClusterPagePermissions.CanNew))
                    );
            }
        }

        private IAsyncData<WindowResultArgs> AddSite()
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.HardwareSetupSiteDetailWindow, new HardwareSetupSiteDetailViewModel
                {
                    WindowMode = ChildWindowMode.Add,
                    HelpKey = "AddClusterWindow"
                }, Owner, true);
        }

        public ICommand EditSiteCommand
        {
            get {
                return CommandProvider.GetAsync<WindowResultArgs>("EditSiteCommand", builder => builder
                    .Execute(() => EditSite())
                    .Callback((WindowResultArgs result) =>
                    {
                        if (result.WindowResult == WindowResult.OK)
                        {
                            // Keeps the edited site selected once the reload finishes.
                            _autoSelectionId = SelectedCluster.ID;
                            LoadClusters();
                        }
                        else
                        {
                            // On any non-OK result, RollBackChanges undoes changes on the selected
                            // cluster.
                            if (SelectedCluster != null)
                            {
                                SelectedCluster.RollBackChanges();
                            }
                        }
                    })
                    .CanExecute(this.ObserveProperty(() => DisplayedClusters).Select(
                        list => list != null && list.Any() && RenvenorContext.Operator.ClusterPagePermissions.CanSave))
                    );
            }
        }

        private IAsyncData<WindowResultArgs> EditSite()
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.HardwareSetupSiteDetailWindow, new HardwareSetupSiteDetailViewModel(SelectedCluster)
                {
                    WindowMode = ChildWindowMode.Edit,
                    HelpKey = "EditClusterWindow"
                }, Owner, true);
        }

        public ICommand AddConnectionCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("AddConnectionCommand", builder => builder
                    .Execute(() => new AddNewConnectionCommand().Apply(Owner, SelectedCluster.ID))
                    .Callback(result => SelectedCluster.OnAddCloneConnectionResult(result))
                    .CanExecute(this.ObserveProperty(() => SelectedCluster).Select(x => x != null))
                    );
            }
        }

        public ICommand EditConnectionCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("EditConnectionCommand", builder => builder
                    .Execute(() => SelectedCluster.EditConnection())
                    .Callback(result => SelectedCluster.OnEditConnectionResult(result))
                    .CanExecute(this.ObserveProperty(() => SelectedNumberOfConnections).Select(x => x > 0))
                    );
            }
        }

        #endregion
    }
}
