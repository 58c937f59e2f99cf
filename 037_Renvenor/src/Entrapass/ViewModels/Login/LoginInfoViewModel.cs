/*
 * Builds the multi-site list and, in the background, records the version of the original server.
 * LoginCommand copies the chosen endpoint into the shared context before sending the name and
 * password, and the login command is given that context. On success the window closes with the
 * context's operator and only then is login messaging processed. On failure, ShowError turns the
 * error's response into ErrorMessage.
 */
using System;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Queries.System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Login.Messaging;
using Renvenor.Entrapass.ViewModels.Login.MultiSites;

namespace Renvenor.Entrapass.ViewModels.Login
{
    /// <summary>
    /// The login window: the server chosen in the multi-site list, the operator's name and
    /// password. A login the server accepts puts the operator in the context and closes the window
    /// with OK (the start page then shows the main page); a refused one shows the server's message.
    /// </summary>
    public class LoginInfoViewModel : ChildWindowViewModelBase
    {
        public LoginInfoViewModel()
        {
            // The empty error handler on the version query below leaves
            // OriginalSmartServiceVersion unchanged when the query fails.
            MultiSites = new MultiSitesViewModel();
            // The original server's version is what the servers added to the list are compared with.
            new GetIsManagedAccessQuery(RenvenorContext, RenvenorContext.OriginalEndpointAddress).Execute()
                .Subscribe(result => RenvenorContext.OriginalSmartServiceVersion = result.SmartServiceVersion, error => { });
        }

        public MultiSitesViewModel MultiSites
        {
            get { return GetValue(() => MultiSites); }
            private set { SetValue(() => MultiSites, value); }
        }

        public string UserName
        {
            get { return GetValue(() => UserName); }
            set { SetValue(() => UserName, value); }
        }

        public string Password
        {
            get { return GetValue(() => Password); }
            set { SetValue(() => Password, value); }
        }

        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool ErrorMessageIsVisible
        {
            get { return GetValue(() => ErrorMessageIsVisible); }
            set { SetValue(() => ErrorMessageIsVisible, value); }
        }

        public ICommand LoginCommand
        {
            get
            {
                return CommandProvider.Get("LoginCommand", builder => builder.Execute(() =>
                {
                    ErrorMessageIsVisible = false;
                    IsBusy = true;
                    // Without a selection, the context keeps its current endpoint.
                    if (MultiSites.SelectedEndPointAddressInfo != null)
                        RenvenorContext.CurrentEndPointAddressInfo = MultiSites.SelectedEndPointAddressInfo;

                    new LoginCommand(RenvenorContext, UserName, Password).Execute()
                        .Subscribe(response =>
                        {
                            IsBusy = false;
                            // The operator is read from the context that LoginCommand was given.
                            // Close runs before the login messaging is processed.
                            Close(new WindowResultArgs(RenvenorContext.Operator, WindowResult.OK));
                            LoginMessagingService.Instance.ProcessLoginMessaging();
                        },
                        error =>
                        {
                            IsBusy = false;
                            ShowError(((RestResponseException)error).RestResponse);
                        });
                }));
            }
        }

        private void ShowError(IRestResponse response)
        {
            // A StandardErrorDTO supplies its Message and an ExceptionRestResponse the message of
            // its Value. Any other response leaves ErrorMessage null, and the message area is
            // shown in every case.
            var standardError = response as StandardErrorDTO;
            var exceptionResponse = response as ExceptionRestResponse;
            ErrorMessage = standardError != null ? standardError.Message : exceptionResponse != null ? exceptionResponse.Value.Message : null;
            ErrorMessageIsVisible = true;
        }
    }
}
