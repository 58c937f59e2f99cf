/*
 * Drives the connection window in add, clone or edit mode around one ConnectionViewModel. On load
 * it fetches the site record when the connection has none. Save checks the primary name, sends the
 * record, and passes either the server's response or the error's response to the response command
 * for the mode, applied to this view model. ErrorMessage and IsVisibleErrorMessage carry the local
 * validation message and are reset at every save.
 */
using System;
using System.Globalization;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed;
using Renvenor.Entrapass.Business.Commands.Sites;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Sites;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Connections;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    /// <summary>
    /// The connection window: adds, clones or edits one connection of a gateway or cluster; the
    /// server's answer closes it (the Handle*ConnectionResponseCommand of the mode).
    /// </summary>
    public class ConnectionWindowViewModel : ChildWindowViewModelBase
    {
        public ConnectionViewModel CurrentConnection
        {
            get { return GetValue(() => CurrentConnection); }
            set { SetValue(() => CurrentConnection, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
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

        /// <summary>
        /// An edited connection comes without its record: it is read from the server.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);
            // The check is on the missing record rather than on firstLoad. A connection that
            // already carries a record is therefore never overwritten when the window loads again.
            if (CurrentConnection != null && CurrentConnection.Connection == null)
            {
                IsBusy = true;
                // IsBusy is cleared on error or completion. A response that is not a SiteDTO
                // leaves the record null.
                new GetSiteQuery(RenvenorContext, CurrentConnection.Id.ToString(CultureInfo.InvariantCulture))
                    .Execute()
                    .AttachErrorHandling(this, true, "LoadConnection")
                    .OfType<SiteDTO>()
                    .Subscribe(site => CurrentConnection.Connection = new SiteInfo(site), _ => IsBusy = false, () => IsBusy = false);
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", builder => builder.Execute(() => Save()));
            }
        }

        /// <summary>
        /// Only the name is required; an empty name shows the RequiredNames message and sends
        /// nothing.
        /// </summary>
        public void Save()
        {
            // The previous message is hidden before validating, so a corrected name no longer
            // shows it.
            ErrorMessage = null;
            IsVisibleErrorMessage = false;
            // Save reads the record that OnLoaded or the opener supplied, so that record must be
            // set before the command runs.
            var connection = CurrentConnection.Connection;
            if (string.IsNullOrEmpty(connection.PrimaryName))
            {
                ErrorMessage = ResourceExtensions.GetResource("ConnectionWindowViewModel", "Message", "RequiredNames", LanguageContext.Instance.Current, "RequiredNames");
                IsVisibleErrorMessage = true;
                return;
            }

            IsBusy = true;
            var gatewayId = connection.ToDTO().GatewayID;
            // Both paths end in HandleResponse. A success response goes there directly; a failure
            // goes through the RestResponse carried by the RestResponseException, after IsBusy is
            // cleared.
            new SaveSiteCommand(connection, RenvenorContext)
                .Execute()
                .AttachErrorHandling(this, true, "SaveCommand")
                .Subscribe(HandleResponse, err =>
                {
                    IsBusy = false;
                    HandleResponse(((RestResponseException)err).RestResponse);
                });
        }

        private void HandleResponse(IRestResponse response)
        {
            // Edit, Clone and every other mode, Add included, each get their own response command.
            // Clone and the default case also pass the gateway ID taken from the record's DTO.
            switch (WindowMode)
            {
                case ChildWindowMode.Edit:
                    new HandleEditConnectionResponseCommand(response).Apply(this);
                    break;
                case ChildWindowMode.Clone:
                    new HandleCloneConnectionResponseCommand(response, CurrentConnection.Connection.ToDTO().GatewayID).Apply(this);
                    break;
                default:
                    new HandleAddConnectionResponseCommand(response, CurrentConnection.Connection.ToDTO().GatewayID).Apply(this);
                    break;
            }
        }
    }
}
