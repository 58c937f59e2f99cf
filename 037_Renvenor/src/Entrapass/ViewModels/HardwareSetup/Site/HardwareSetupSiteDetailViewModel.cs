/*
 * Backs the child window that adds or edits a site, holding the site as a ClusterViewModel that
 * wraps a ClusterInfo. The parameterless constructor sets up a blank cluster in Add mode, and the
 * other constructor runs it first and then swaps in the given cluster and the edit title. Saving
 * checks that a primary name is present and sends an update or add command, chosen by this view
 * model's own WindowMode. On success it closes the window through ConfirmAndCloseCommand. IsBusy
 * is raised while a request runs, and the command's CanExecute depends on it.
 */
using System;
using System.Windows.Input;
using Indeed;
using Renvenor.Entrapass.Business.Commands.Clusters;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    public class HardwareSetupSiteDetailViewModel : ChildWindowViewModelBase
    {
        public HardwareSetupSiteDetailViewModel()
        {
            PageTitle = ResourceExtensions.GetResource("HardwareSetupSiteDetailWindow", "AddPageTitle", "Text", LanguageContext.Instance.Current, "");
            InitProperties();
            // Resetting the change indicator straight away starts the blank record out as
            // unchanged, so HandleWarning sees no edits yet.
            var cluster = new ClusterInfo {ID = "0"};
            cluster.ResetHasBeenChangedIndicator();
            Cluster = new ClusterViewModel(true) { ClusterInfo = cluster, WindowMode = ChildWindowMode.Add };
        }

        /// <summary>
        /// Because this chains to this(), the blank cluster and add title are built first and then
        /// overwritten. The view model's WindowMode is not set here, so callers must set it to Edit
        /// to get an update on save.
        /// </summary>
        public HardwareSetupSiteDetailViewModel(ClusterViewModel cluster)
            : this()
        {
            PageTitle = ResourceExtensions.GetResource("HardwareSetupSiteDetailWindow", "EditPageTitle", "Text", LanguageContext.Instance.Current, "");
            Cluster = cluster;
        }

        private void InitProperties()
        {
            // Turns on the cancel warning; HandleWarning decides case by case whether it actually
            // applies.
            HasWarning = true;
        }

        #region Cluster

        public ClusterViewModel Cluster
        {
            get { return GetValue(() => Cluster); }
            set { SetValue(() => Cluster, value); }
        }

        public ClusterInfo ClusterInfo
        {
            // Reads through Cluster, which both constructors assign before any access.
            get { return Cluster.ClusterInfo; }
        }

        #endregion Cluster

        #region HelpKey

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        #endregion HelpKey

        #region WindowMode

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        #endregion WindowMode

        /// <summary>
        /// PrimaryName is the only required field. The earlier error is cleared first, so a passing
        /// check also hides a stale message.
        /// </summary>
        private bool IsValid()
        {
            ResetErrorMessage();
            if (string.IsNullOrEmpty(ClusterInfo.PrimaryName))
            {
                ShowErrorMessage("RequiredNames");
                return false;
            }

            return true;
        }

        #region ICommands

        #region IsBusy

        public bool IsBusy
        {
            get { return GetValue(() => IsBusy, () => false); }
            set { SetValue(() => IsBusy, value); }
        }

        #endregion IsBusy

        #region Warning

        /// <summary>
        /// The cancel warning only matters once the cluster reports changes.
        /// </summary>
        public override bool HandleWarning { get { return Cluster.HasChanged; } }

        public override string WarningLocalisationKey { get { return "CancelSiteDetailWindow"; } }

        public override string WarningHelpKey { get { return "CancelSiteDetailWindow"; } }

        #endregion

        #endregion

        #region MessagePanel view

        #region PageTitle

        public string PageTitle
        {
            get { return GetValue(() => PageTitle); }
            set { SetValue(() => PageTitle, value); }
        }

        #endregion PageTitle

        #region IsVisibleErrorMessage

        public bool IsVisibleErrorMessage
        {
            get { return GetValue(() => IsVisibleErrorMessage); }
            set { SetValue(() => IsVisibleErrorMessage, value); }
        }

        #endregion

        #region ErrorMessage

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
            ErrorMessage = GetResourceMessage(message);
            IsVisibleErrorMessage = true;
        }

        private string GetResourceMessage(string codeMessage)
        {
            // The code is also the fallback, so a missing translation for "RequiredNames" shows
            // the text "RequiredNames".
            return ResourceExtensions.GetResource("HardwareSetupSiteDetailViewModel", "Message", codeMessage, LanguageContext.Instance.Current, codeMessage);
        }

        #endregion ErrorMessage

        #endregion MessagePanel view

        #region SaveClusterCommand

        public ICommand SaveClusterCommand
        {
            get
            {
                return CommandProvider.Get("SaveClusterCommand",
                    builder =>
                    builder.Execute(() =>
                    {
                        // Starts as an empty result so the Subscribe below runs even when
                        // validation fails. In that case no request is sent and IsBusy is never
                        // raised.
                        var resultResponse = AsyncData.Empty<IRestResponse>();
                        if (IsValid())
                        {
                            IsBusy = true;
                            // Edit sends an update; every other mode, including Add and Clone,
                            // sends an add.
                            resultResponse = WindowMode == ChildWindowMode.Edit ? new UpdateClusterCommand(ClusterInfo, RenvenorContext).Execute().AttachErrorHandling(this, true) : new AddClusterCommand(ClusterInfo, RenvenorContext).Execute().AttachErrorHandling(this, true);
                        }

                        // Failures are cast to RestResponseException to reach the response; both
                        // paths end by clearing IsBusy.
                        resultResponse.Subscribe(HandleSaveClusterResponse, err => HandleErrorResponse(((RestResponseException)err).RestResponse));
                    }).CanExecute(CanExecuteIfIsNotBusy)
                );
            }
        }

        private void HandleErrorResponse(IRestResponse response)
        {
            IsBusy = false;
        }

        /// <summary>
        /// Add and Clone close with the new site ID taken from a ValueRestResponse&lt;int&gt;, or 0
        /// when the response is another type. Edit closes with the cluster itself.
        /// </summary>
        private void HandleSaveClusterResponse(IRestResponse response)
        {
            IsBusy = false;

            switch (WindowMode)
            {
                case ChildWindowMode.Add:
                case ChildWindowMode.Clone:
                    var valueRestResponse = response as ValueRestResponse<int>;
                    var siteId = valueRestResponse != null ? valueRestResponse.Value:0;
                    ConfirmAndCloseCommand.Execute(siteId);
                    break;
                case ChildWindowMode.Edit:
                    ConfirmAndCloseCommand.Execute(Cluster);
                    break;
                default:
                    // Any mode outside Add, Clone and Edit is rejected here, after IsBusy has
                    // already been cleared.
                    throw new ArgumentException();
            }
        }

        #endregion SaveClusterCommand
    }
}
