using System;
using System.Reactive.Linq;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier
{
    /// <summary>
    /// Shows a server's error answer (a StandardErrorDTO, or the exception of a request that got no
    /// answer) in the error dialog, owned by the view model's window, instead of letting it reach the
    /// view model as a result; other answers pass untouched.
    /// </summary>
    public static class BaseStandardErrorNotifier
    {
        /// <summary>
        /// With hideIsBusy the view model stops being busy on an error; callerName names the request
        /// in the log. The dialog is opened through the dispatcher, as the view models open theirs.
        /// </summary>
        public static Action<IRestResponse> HandleRestResponse(ViewModelBase viewModel, RenvenorContext context, bool hideIsBusy, string callerName)
        {
            return response =>
            {
                var dialog = ErrorDialog(response);
                if (dialog == null)
                {
                    return;
                }

                if (hideIsBusy)
                {
                    viewModel.IsBusy = false;
                }

                LogHelper.WriteLog(callerName + " : " + dialog.Content);
                DispatcherHelper.SafeDispatch(() => ShowError(viewModel, dialog));
            };
        }

        /// <summary>
        /// The error dialog for an error answer, null for any other answer: the server's message (or
        /// the exception's) with its description as details.
        /// </summary>
        public static DialogWindowViewModel ErrorDialog(IRestResponse response)
        {
            var standardError = response as StandardErrorDTO;
            if (standardError != null)
            {
                return new DialogWindowViewModel(DialogWindowMode.Error, standardError.Message, "StandardErrorDTOWindow", null, standardError.ErrorDescription);
            }

            var exceptionResponse = response as ExceptionRestResponse;
            if (exceptionResponse != null)
            {
                var message = exceptionResponse.Value != null ? exceptionResponse.Value.Message : exceptionResponse.StatusCode.ToString();
                return new DialogWindowViewModel(DialogWindowMode.Error, message, "StandardErrorDTOWindow");
            }

            return null;
        }

        private static void ShowError(ViewModelBase viewModel, DialogWindowViewModel dialog)
        {
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.DialogWindow, dialog, viewModel.Owner)
                .SilentSubscribe();
        }
    }
}
