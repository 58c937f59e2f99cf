/*
 * UI command that runs a stored action only while the latest value from an optional boolean
 * observable is true. Initialize subscribes to that observable, caches each value and raises
 * CanExecuteChanged so bound controls re-query. Without an observable the command stays enabled,
 * and parameters are ignored.
 */
namespace Indeed.Commands
{
    using System;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Reactive.Disposables;
    using System.Windows.Input;

    internal class Command : ICommand
    {
        private readonly Action action;

        public event EventHandler CanExecuteChanged;
        
		internal string Name { get; set; }

        /// <summary>
        /// Starts true, so the command is enabled until the observable first emits false.
        /// </summary>
        protected bool lastCanExecute = true;

        protected Command()
        {
            
        }

        public Command(Action action)
        {
            this.action = action;
        }

        public Command(Action action, IObservable<bool> canExecute) : this(action)
        {
            this.Initialize(canExecute);
        }

        protected internal void Initialize(IObservable<bool> canExecute)
        {
            if (canExecute != null)
            {
                // Values arrive on the dispatcher of the thread that calls Initialize, so
                // CanExecuteChanged handlers run there.
                canExecute.ObserveOnDispatcher().Subscribe(b =>
                {
                    this.lastCanExecute = b;
                    this.RaiseCanExecuteChanged();
                });
            }
            else
            {
                this.lastCanExecute = true;
            }
        }

        public virtual bool CanExecute(object parameter = null)
        {
            return this.lastCanExecute;
        }

        public virtual void Execute(object parameter = null)
        {
            if (CanExecute())
            {
                this.action();
            }
        }

        private void RaiseCanExecuteChanged()
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
