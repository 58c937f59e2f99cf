using System;
using System.Reactive.Linq;
using Indeed.Services;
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
        /// in the log.
        /// </summary>
        public static Action<IRestResponse> HandleRestResponse(ViewModelBase viewModel, RenvenorContext context, bool hideIsBusy, string callerName)
        {
            return response =>
            {
                string message;
                var standardError = response as StandardErrorDTO;
                var exceptionResponse = response as ExceptionRestResponse;
                if (standardError != null)
                {
                    message = standardError.Message;
                }
                else if (exceptionResponse != null)
                {
                    message = exceptionResponse.Value != null ? exceptionResponse.Value.Message : exceptionResponse.StatusCode.ToString();
                }
                else
                {
                    return;
                }

                if (hideIsBusy)
                {
                    viewModel.IsBusy = false;
                }

                if (LogHelper.IsOpened)
                {
                    LogHelper.WriteLog(callerName + " : " + message);
                }

                ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                    .ShowDialogWindow(WindowType.DialogWindow,
                                      new DialogWindowViewModel(DialogWindowMode.Error, message, "StandardErrorDTOWindow", null, standardError != null ? standardError.ErrorDescription : ""),
                                      viewModel.Owner)
                    .SilentSubscribe();
            };
        }
    }
}
