/*
 * Command that loads an async view model when executed and reports progress through a busy flag.
 * Execute checks CanExecute, then starts a pipeline that sets busy, subscribes to the view model,
 * clears busy when a value arrives and hands that value to CallbackPredicate. IsBusy exposes the
 * flag to observers.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Indeed.ViewModels;

namespace Indeed.Commands
{
    internal class AsyncViewModelCommand<T> : Command, IAsyncCommand<T>
    {
        /// <summary>
        /// Starts false and, as a BehaviorSubject, gives its current state to each new IsBusy
        /// subscriber at once.
        /// </summary>
        private readonly BehaviorSubject<bool> isBusy = new BehaviorSubject<bool>(false);
        private readonly IAsyncDataViewModel<T> viewModel;

        public AsyncViewModelCommand(IAsyncDataViewModel<T> viewModel)
        {
            this.viewModel = viewModel;
        }

        public AsyncViewModelCommand(IAsyncDataViewModel<T> viewModel, IObservable<bool> canExecute)
            : this(viewModel)
        {
            Initialize(canExecute);
        }

        #region ICommand Members

        #region IAsyncCommand Members
        public override void Execute(object parameter = null)
        {
            // When CanExecute is false the call does nothing and the busy flag stays as it is.
            if (CanExecute(parameter))
            {
                // Busy is raised before the view model is subscribed and lowered when a value
                // arrives, before the callback runs. A load that ends without a value lowers it
                // when it ends.
                Observable.Start(() => isBusy.OnNext(true))
                          .SelectMany(_ => viewModel)
                          .Do(_ => isBusy.OnNext(false))
                          .Do(a => CallbackPredicate.SafeExecute(a))
                          .Finally(() => { if (isBusy.Value) isBusy.OnNext(false); })
                          .SilentSubscribe();
            }
        }

        public IObservable<bool> IsBusy { get { return isBusy; } }
        #endregion
        #endregion

        #region IAsyncCommand Members

        public Action<T> CallbackPredicate { get; set; }

        #endregion
    }
}
