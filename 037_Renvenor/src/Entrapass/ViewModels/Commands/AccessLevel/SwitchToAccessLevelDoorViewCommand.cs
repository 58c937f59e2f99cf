/*
 * Adapts a predicate and an action into a WPF ICommand for switching to the access-level door
 * view. CanExecuteChanged subscriptions go to Telerik's CommandManager.RequerySuggested, so
 * CanExecute is re-evaluated whenever that manager signals.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    public class SwitchToAccessLevelDoorViewCommand : ICommand
    {
        private Predicate<object> _canExecute;
        private Action<object> _execute;

        public SwitchToAccessLevelDoorViewCommand(Predicate<object> canExecute, Action<object> execute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { Telerik.Windows.Controls.CommandManager.RequerySuggested += value; }
            remove { Telerik.Windows.Controls.CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // Both delegates are called directly with the binding's parameter, with no null guard.
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
