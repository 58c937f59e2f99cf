/*
 * Extension methods that route REST responses, so that a standard error response either opens an
 * error dialog or is kept away from the caller's handler. Handlers run through the dispatcher
 * helper instead of on the thread that delivered the response.
 */
using System;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed;

namespace Renvenor.Entrapass.ViewModels.Extensions
{
    public static class AsyncModelCommandExtensions
    {
        /// <summary>
        /// Passes every response through unchanged; as a side effect, each StandardErrorDTO opens
        /// an error dialog showing its message.
        /// </summary>
        public static IAsyncData<IRestResponse> OnStandardError(this IAsyncData<IRestResponse> asyncData)
        {
            return asyncData.Do(r =>
            {
                if (r is StandardErrorDTO)
                {
                    var error = r as StandardErrorDTO;

                    Indeed.Services.ServiceProvider.Instance.Resolve<IWindowService<WindowType>>()
                    .ShowDialogWindow(WindowType.DialogWindow,
                    new DialogWindowViewModel
                    (DialogWindowMode.Error, error.Message, "StandardErrorDTOWindow", null, ""))
                    .SilentSubscribe();
                }
            }).AsAsyncData();
        }

        /// <summary>
        /// Skips StandardErrorDTO responses and casts each other response to T before dispatching
        /// the action.
        /// </summary>
        public static void SafeSubscribe<T>(this IObservable<object> asyncData, Action<T> action) where T : IRestResponse
        {
            asyncData.Subscribe(r =>
            {
                if (!(r is StandardErrorDTO))
                {
                    Indeed.Utils.DispatcherHelper.SafeDispatch(()=> 
                    action((T)r));
                }
            });

        }

        /// <summary>
        /// Unlike the generic overload, this calls the action for every response, error responses
        /// included.
        /// </summary>
        public static void SafeSubscribe(this IAsyncData<IRestResponse> asyncData, Action<IRestResponse> action)
        {
            asyncData.Subscribe(r =>
            {
                Indeed.Utils.DispatcherHelper.SafeDispatch(() =>
                    action(r));
            });
        }
    }
}
