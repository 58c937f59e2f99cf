/*
 * Adapts a plain action to the WPF ICommand contract; the command owns the subscription to the
 * optional boolean stream and releases it on Dispose.
 */
using System;
using System.Reactive.Disposables;
using System.Windows.Input;

namespace ApplicationFramework.Commands
{
    /// <summary>
    /// Runs an action; when given an enability stream, it follows the latest value until disposed.
    /// </summary>
    public class ActionCommand : ICommand, IDisposable
    {
        private readonly Action _execute;
        private readonly IDisposable _canExecuteSubscription;
        /// <summary>
        /// Starts true, so the command is enabled until the stream's first value arrives; the
        /// one-argument constructor never changes it.
        /// </summary>
        private bool _canExecute = true;

        public ActionCommand(Action execute)
        {
            _execute = execute;
            _canExecuteSubscription = Disposable.Empty;
        }

        public ActionCommand(Action execute, Func<IObservable<bool>> observeCanExecute)
        {
            _execute = execute;
            // The subscription is made here, so a value emitted during Subscribe only sets the
            // flag, because no handler can be attached yet.
            _canExecuteSubscription = observeCanExecute().Subscribe(canExecute =>
            {
                _canExecute = canExecute;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public void Dispose()
        {
            _canExecuteSubscription.Dispose();
        }
    }
}
