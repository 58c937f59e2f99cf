/*
 * Provides the base for view models of child windows, which report their outcome as a stream of
 * WindowResultArgs on OnClose. Close, SaveAndClose, ShowWarning and the three commands all end by
 * pushing one result into the same lazily created subject. Only the paths that go through Close
 * clear HasWarning when the result is OK, while CloseCommand bypasses that step. SaveAndClose
 * waits for a REST reply and closes only when that reply is not an error.
 */
using System;
using System.Windows.Input;
using Indeed.Services;
using System.Reactive.Subjects;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels
{
    public abstract class ChildWindowViewModelBase : ViewModelBase, IChildWindowViewModelBase
    {
        /// <summary>
        /// The subject does not replay, so a window must subscribe before any close is pushed, and
        /// it then receives every later close.
        /// </summary>
        public IObservable<WindowResultArgs> OnClose { get { return close.Value; } }

        protected void Close(WindowResultArgs args)
        {
            // Only an OK result clears the warning flag here. A cancel leaves HasWarning as it
            // was.
            if (args.WindowResult == Framework.Enums.WindowResult.OK)
            {
                HasWarning = false;
            }

            close.Value.OnNext(args);
        }

        /// <summary>
        /// Sends what the window saves: an error answer goes to the standard error notifier and keeps
        /// the window open; any other closes it with OK and the stored object's id (the new id of an add).
        /// </summary>
        protected void SaveAndClose(IObservable<IRestResponse> request, string id, string callerName)
        {
            // On an error reply the method returns before this flag is reset, so IsBusy stays true
            // after a failed save.
            IsBusy = true;
            request.Subscribe(response =>
            {
                // HandleRestResponse returns a handler, which is invoked at once with this reply,
                // so errors are reported before the check below.
                BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, callerName)(response);
                if (response is IErrorRestResponse)
                {
                    return;
                }

                IsBusy = false;
                // For example, a ValueRestResponse<int> whose Value is 42 closes with "42". Any
                // other successful reply closes with the id that was passed in.
                var added = response as ValueRestResponse<int>;
                Close(new WindowResultArgs(added != null ? added.Value.ToString() : id, Framework.Enums.WindowResult.OK));
            });
        }

        /// <summary>
        /// Pushes the result straight to the subject, so unlike Close it never clears HasWarning,
        /// even for an OK result.
        /// </summary>
        private void CloseWithoutWarnings(WindowResultArgs args)
        {
            close.Value.OnNext(args);
        }

        public bool HasWarning { get; set; }

        public virtual bool HandleWarning
        {
            get { return false; }
        }

        protected override void FullInitializationOnLoaded()
        {
        }

        public void Load()
        {
            // Always passes true, so each Load is handled as a first load.
            OnLoaded(true);
        }

        // this value is the value which will served to the windows via OnClose.OnNext ,
        // when ConfirmAndClose command is executes
        // and when command is executed without parameter values.
        protected Object DefaultResultValue
        {
            get; set;
        }

        /// <summary>
        /// The default Lazy constructor builds the subject through its parameterless constructor on
        /// first access, whether from OnClose or from a close.
        /// </summary>
        private readonly Lazy<Subject<WindowResultArgs>> close = new Lazy<Subject<WindowResultArgs>>();

        public virtual string WarningLocalisationKey
        {
            // This throws unless a subclass overrides it. ShowWarning reads this key, so it fails
            // without an override.
            get { throw new Exception("Warning Localalisation Key is missing"); }
        }

        public virtual string WarningHelpKey
        {
            get { throw new Exception("Warning WarningHelpKey is missing"); }
        }

        public virtual void ShowWarning()
        {
            // The service is resolved on each call rather than stored.
            var radWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();

            var dialogResult = radWindowService.ShowDialogWindow<DialogWindowViewModel>(WindowType.DialogWindow,
                                                                             new DialogWindowViewModel(DialogWindowMode.Warning,
                                                                             WarningLocalisationKey,
                                                                             WarningHelpKey),
                                                                             Owner);

            dialogResult.Subscribe(windowResultArgs =>
                {
                    // Any result other than OK leaves the window open with its warning still set.
                    if (windowResultArgs.WindowResult == Framework.Enums.WindowResult.OK)
                    {
                        HasWarning = false;
                        Close(new WindowResultArgs());
                    }
                });
        }

        #region Commands

        public ICommand CloseCommand
        {
            get
            {
                return
                    CommandProvider.Get("CloseCommand",
                                        builder =>
                                        builder.Execute(() => CloseWithoutWarnings(new WindowResultArgs())).CanExecute(CanExecuteIfIsNotBusy));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return
                    CommandProvider.Get("CancelCommand",
                                        builder =>
                                        builder.Execute(() => Close(new WindowResultArgs())).CanExecute(CanExecuteIfIsNotBusy));
            }
        }

        public ICommand ConfirmAndCloseCommand
        {
            get
            {
                return CommandProvider.Get("ConfirmAndCloseCommand",
                                           (object value) => Close(new WindowResultArgs(value ?? DefaultResultValue, Framework.Enums.WindowResult.OK)));
            }
        }

        #endregion
    }
}
