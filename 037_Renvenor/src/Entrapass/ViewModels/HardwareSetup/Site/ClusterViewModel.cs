using System;
using System.ComponentModel;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Commands.Clusters;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Clusters;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Connection;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    /// <summary>
    /// A cluster (a site of the hardware setup) as a source of connections, with the cluster its
    /// window edits.
    /// </summary>
    public class ClusterViewModel : ConnectionsSource
    {
        /// <summary>
        /// The cluster as the server last gave or took it, which RollBackChanges restores.
        /// </summary>
        private ClusterDTO saved;

        /// <summary>
        /// With loadConnections false, setting the ID does not read the cluster's connections.
        /// </summary>
        public ClusterViewModel(bool loadConnections)
            : base(loadConnections)
        {
        }

        /// <summary>
        /// A cluster of the list (an ID, no ClusterInfo yet) reads its names and comment.
        /// </summary>
        protected override void InitProperties()
        {
            this.ObserveProperty(() => ID)
                .Where(id => !string.IsNullOrEmpty(id) && ClusterInfo == null)
                .Do(id => new LoadClusterQuery(RenvenorContext, id)
                    .Execute()
                    .AttachErrorHandling(this, true, "LoadCluster")
                    .OfType<ClusterDTO>()
                    .Subscribe(cluster =>
                    {
                        saved = cluster;
                        ClusterInfo = new ClusterInfo(cluster);
                    }))
                .SilentSubscribe();
        }

        /// <summary>
        /// Clusters are kept by the corporate gateway.
        /// </summary>
        public override bool IsCorporate
        {
            get { return true; }
        }

        public ClusterInfo ClusterInfo
        {
            get { return GetValue(() => ClusterInfo); }
            set { SetValue(() => ClusterInfo, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        /// <summary>
        /// Whether the cluster's names or comment were changed since it was read.
        /// </summary>
        public bool HasChanged
        {
            get { return ClusterInfo != null && ClusterInfo.HasBeenChanged; }
        }

        /// <summary>
        /// Puts back the names and comment as the server last gave or took them.
        /// </summary>
        public void RollBackChanges()
        {
            if (saved != null)
            {
                ClusterInfo = new ClusterInfo(saved);
            }
        }

        /// <summary>
        /// Sends the cluster's names and comment; once the server took them, they are the ones
        /// RollBackChanges restores.
        /// </summary>
        public void SaveCluster(Action<IRestResponse> onSaved, Action<IRestResponse> onError)
        {
            var cluster = ClusterInfo;
            new UpdateClusterCommand(cluster, RenvenorContext)
                .Execute()
                .AttachErrorHandling(this, true, "SaveCluster")
                .Subscribe(response =>
                {
                    saved = cluster.ToDTO();
                    cluster.ResetHasBeenChangedIndicator();
                    onSaved(response);
                }, err => onError(((RestResponseException)err).RestResponse));
        }

        /// <summary>
        /// Opens the connection window on the selected connection.
        /// </summary>
        public IAsyncData<WindowResultArgs> EditConnection()
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.ConnectionDetails, new ConnectionWindowViewModel
                {
                    CurrentConnection = new ConnectionViewModel(SelectedConnection.Id),
                    WindowMode = ChildWindowMode.Edit,
                    HelpKey = "EditConnectionWindow"
                }, Owner, true);
        }

        /// <summary>
        /// A connection added or cloned (OK) is read back with the others.
        /// </summary>
        public void OnAddCloneConnectionResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                LoadConnections();
            }
        }

        /// <summary>
        /// An edited connection (OK) is read back with the others.
        /// </summary>
        public void OnEditConnectionResult(WindowResultArgs result)
        {
            if (result.WindowResult == WindowResult.OK)
            {
                LoadConnections();
            }
        }
    }
}
