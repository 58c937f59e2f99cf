/*
 * Extension methods that attach the standard error reporting to commands, queries and observables
 * that yield REST responses. The four obsolete overloads wrap the given command or query, together
 * with the view model where one is passed, in a notifier object and return it in place of the
 * original. AttachErrorHandling works on any observable instead: it taps the error channel, hands
 * the failed REST response to the standard handler built from the view model and its context, and
 * converts the stream to IAsyncData. Report and schedule commands elsewhere chain it before
 * SilentSubscribe.
 */
using System;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using Indeed;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;

namespace Renvenor.Entrapass.ViewModels.Commands
{
    internal static class AsyncModelCommandExtentions
    {
        ///<summary>
        /// Method to delete.
        ///</summary>
        [Obsolete("Method to delete.")]
        internal static IAsyncModelCommand<TViewModel, IRestResponse> AttachStandardErrorNotifier<TViewModel>(
            this IAsyncModelCommand<TViewModel, IRestResponse> command, bool testPourSavoirLesErreurs) where TViewModel : ViewModelBase
        {
            // The returned wrapper implements the same interface as the input, so callers can keep
            // chaining on it as if it were the original command.
            return new StandardErrorNotifierViewModelBaseCommand<TViewModel>(command);
        }

        [Obsolete]
        internal static IAsyncModelCommand<RenvenorContext, IRestResponse> AttachStandardErrorNotifier(
            this IAsyncModelCommand<RenvenorContext, IRestResponse> command, ViewModelBase viewModelBase, bool testPourSavoirLesErreurs)
        {
            return new StandardErrorNotifierModelCommand(command, viewModelBase);
        }

        [Obsolete]
        internal static IAsyncCommand<RenvenorContext> AttachStandardErrorNotifier(
            this IAsyncCommand<RenvenorContext> command, ViewModelBase viewModelBase, bool testPourSavoirLesErreurs)
        {
            return new StandardErrorNotifierCommand(command, viewModelBase);
        }

        [Obsolete]
        internal static IAsyncQuery<RenvenorContext> AttachStandardErrorNotifier(
            this IAsyncQuery<RenvenorContext> query, ViewModelBase viewModelBase, bool testPourSavoirLesErreurs)
        {
            return new StandardErrorNotifierQueryCommand(query, viewModelBase);
        }

        /// <summary>
        /// The caller name is forwarded explicitly. If it were left to the generic overload's own
        /// CallerMemberName, that overload would record "AttachErrorHandling" instead of the real
        /// caller.
        /// </summary>
        internal static IAsyncData<IRestResponse> AttachErrorHandling(this IObservable<IRestResponse> query, ViewModelBase viewModelBase, bool hideIsBusy = true, [CallerMemberName] string callerName = "")
        {
            return AttachErrorHandling<IRestResponse>(query, viewModelBase, hideIsBusy, callerName);
        }

        internal static IAsyncData<T> AttachErrorHandling<T>(this IObservable<T> query, ViewModelBase viewModelBase,
                                              bool hideIsBusy = true, [CallerMemberName]string callerName = "")
        {
            // The Do tap only acts on errors. It expects each error to be a RestResponseException
            // and passes its RestResponse to the handler. Rx Do still propagates the error after
            // the callback, so later operators see the failure, while successful values pass
            // through unchanged.
            return query.Do(_ => { }, error => BaseStandardErrorNotifier.HandleRestResponse(viewModelBase, viewModelBase.RenvenorContext, hideIsBusy, callerName).Invoke(((RestResponseException)error).RestResponse)).AsAsyncData();
        }
    }
}
