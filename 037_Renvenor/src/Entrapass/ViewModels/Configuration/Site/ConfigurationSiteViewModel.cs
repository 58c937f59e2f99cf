/*
 * Adds cluster editing to the inherited site list: it checks the required primary name, saves
 * changes, and rolls back unsaved edits. The save and cancel commands are gated by
 * CanExecuteIfIsNotBusy. Save sets IsBusy before the asynchronous SaveCluster call, and both the
 * success callback and the error callback clear it. When the selection moves away from a cluster
 * with unsaved changes, a warning dialog asks whether to save; any answer other than Yes rolls the
 * edits back. Validation errors are shown through the ErrorMessage/IsVisibleErrorMessage pair.
 */
namespace Renvenor.Entrapass.ViewModels.Configuration.Site
{
    #region Usings

    using System;
    using Renvenor.Entrapass.Framework.Resources;
    using Renvenor.Entrapass.ViewModels.Dialog;
    using Renvenor.Entrapass.ViewModels.Enums;
    using Renvenor.Entrapass.ViewModels.HardwareSetup.Site;
    using Renvenor.Entrapass.Framework;
    using Enums_ = Renvenor.Entrapass.Framework.Enums;
    using RestResponses_ = Renvenor.Entrapass.Framework.Rest;
    using System.Windows.Input;
    using Renvenor.Entrapass.Framework.Contexts;
    using Renvenor.Entrapass.Framework.Services;
    using Indeed.Services;

    #endregion
    public class ConfigurationSiteViewModel : HardwareSetupSitesViewModel
    {
        public ConfigurationSiteViewModel()
        {
            // Connections are turned off for this configuration view of the site list.
            DisplayConnections = false;
        }

        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
        }

        public ICommand CancelCommand
        {
            get
            {
                // Discards edits on the selected cluster, then runs IsValid again so that any
                // error message left from a failed save is cleared or recalculated.
                return CommandProvider.Get("CancelCommand", builder => builder.Execute(() =>
                {
                    if (SelectedCluster != null)
                    {
                        SelectedCluster.RollBackChanges();
                    }

                    IsValid();
                })
                .CanExecute(CanExecuteIfIsNotBusy));
            }
        }

        public ICommand SaveClusterCommand
        {

            get
            {
                // Saves only when validation passes, a cluster is selected and that cluster
                // reports changes; otherwise the command does nothing and IsBusy stays unchanged.
                return CommandProvider.Get("SaveClusterCommand", builder => builder.Execute(() =>
                {
                    if (IsValid() && SelectedCluster != null && SelectedCluster.HasChanged)
                    {
                        // IsBusy is set before the call so the commands are gated while the
                        // request is pending.
                        IsBusy = true;
                        SelectedCluster.SaveCluster(this.HandleSaveClusterResponse, this.HandleErrorResponse);
                    }
                })
                .CanExecute(CanExecuteIfIsNotBusy));
            }

        }

        /// <summary>
        /// Shared error callback for the save command and the save-warning dialog. It only clears
        /// the busy state; no error text is shown here.
        /// </summary>
        void HandleErrorResponse(RestResponses_.IRestResponse response)
        {
            IsBusy = false;
        }

        void HandleSaveClusterResponse(RestResponses_.IRestResponse response)
        {
            IsBusy = false;
        }


        /// <summary>
        /// Clears any earlier message first, so a passing check always hides the error. It fails
        /// only when a cluster and its ClusterInfo both exist and PrimaryName is null or empty.
        /// With no selected cluster it returns true.
        /// </summary>
        private bool IsValid()
        {
            ResetErrorMessage();
            if (SelectedCluster != null && SelectedCluster.ClusterInfo != null && string.IsNullOrEmpty(SelectedCluster.ClusterInfo.PrimaryName))
            {
                ShowErrorMessage("RequiredNames");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Receives the cluster being left. If that cluster has unsaved changes, the user must
        /// choose between saving and discarding them.
        /// </summary>
        protected override void OnSelectedClusterChanging(ClusterViewModel cluster)
        {
            if (cluster != null && cluster.HasChanged)
            {
                ShowSaveWarning(cluster);
            }
        }

        private void ShowSaveWarning(ClusterViewModel cluster)
        {
            // The dialog is given SelectedCluster, but the result handler below acts on the
            // cluster parameter.
            var dialogWindowViewModel = new DialogWindowViewModel(DialogWindowMode.Warning, "SaveClusterWindow", null, SelectedCluster, "");
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.DialogWindow, dialogWindowViewModel, this.Owner, true).Subscribe(windowResultArgs =>
            {
                // Yes saves the cluster through the same callbacks as the save command. Any other
                // result, such as No or closing the dialog, rolls the changes back.
                if (windowResultArgs.WindowResult == Enums_.WindowResult.Yes)
                {
                    cluster.SaveCluster(this.HandleSaveClusterResponse, this.HandleErrorResponse);
                }
                else
                {
                    cluster.RollBackChanges();
                }
            });
        }

        public bool IsVisibleErrorMessage
        {
            get { return GetValue(() => IsVisibleErrorMessage); }
            set { SetValue(() => IsVisibleErrorMessage, value); }
        }

        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        private void ResetErrorMessage()
        {
            ErrorMessage = null;
            IsVisibleErrorMessage = false;
        }

        private void ShowErrorMessage(string message)
        {
            // Turns the key, for example "RequiredNames", into text for the current language from
            // the ConfigurationSiteViewModel Message resources. The key itself is also passed as
            // the last argument.
            ErrorMessage = ResourceExtensions.GetResource("ConfigurationSiteViewModel", "Message", message, LanguageContext.Instance.Current, message);
            IsVisibleErrorMessage = true;
        }
    }
}
