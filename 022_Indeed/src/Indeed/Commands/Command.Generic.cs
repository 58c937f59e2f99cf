using System;

namespace Indeed.Commands
{
    /// <summary>
    /// A command where the action and 'CanExecute' condition are executed with a specific type.
    /// </summary>
    /// <typeparam name="T">The type of the parameter used during execution and 'CanExecute' conditions.</typeparam>
    internal class Command<T> : Command
    {
        /// <summary>
        /// Allows any parameter until a predicate is supplied.
        /// </summary>
        private Func<T, bool> canExecute = _ => true;

        private readonly Action<T> action;

        public Command(Action<T> action)
        {
            this.action = action;
        }

        public Command(Action<T> action, IObservable<bool> canExecute) : this(action)
        {
            // This overload takes an observable and is resolved against the base type, not against
            // the predicate Initialize below.
            Initialize(canExecute);
        }

        public void Initialize(Func<T, bool> canExecute)
        {
            this.canExecute = canExecute;
        }

        public override bool CanExecute(object parameter = null)
        {
            // A value of the wrong type throws instead of returning false, so a bad binding shows
            // up straight away.
            if (parameter != null && !(parameter is T))
            {
                throw new ArgumentException("The type of the parameter is not the same as the type of the Command");
            }

            // A null parameter is checked as the default value of T against both the predicate and
            // the base condition.
            return (canExecute(parameter is T ? (T)parameter : default(T)) && base.CanExecute(parameter));
        }

        public override void Execute(object parameter = null)
        {
            if (CanExecute(parameter))
            {
                // With a null parameter, the default value of T is passed.
                action(parameter is T ? (T)parameter : default(T));
            }
        }
    }
}
